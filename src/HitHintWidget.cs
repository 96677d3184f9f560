using UnityEngine;

/// <summary>
/// Shows where the client's robot was hit, for a short time.
/// </summary>
public class HitHintWidget : MonoBehaviour
{
    /// <summary>
    /// The hint of each armor, by its number.
    /// </summary>
    public GameObject[] armorHints;
    /// <summary>
    /// The whole-screen hint, for armor -1.
    /// </summary>
    public GameObject screenHint;

    private float m_showTime;

    public void PlayHitEffect(int armor)
    {
        (armor == -1 ? screenHint : armorHints[armor]).SetActive(true);
        m_showTime = 0.5f;
    }

    void Update()
    {
        if (m_showTime <= 0)
        {
            return;
        }
        m_showTime -= Time.deltaTime;
        if (m_showTime <= 0)
        {
            screenHint.SetActive(false);
            foreach (GameObject hint in armorHints)
            {
                hint.SetActive(false);
            }
        }
    }
}
