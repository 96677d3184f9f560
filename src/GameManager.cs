using UnityEngine;

/// <summary>
/// Starts the student-PC link with the scene, and hands the messages received to their handlers each frame.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager m_instance = null;
    public static GameManager Instance
    {
        get { return m_instance; }
    }

    /// <summary>
    /// False while a screen such as the supply station's takes the input.
    /// </summary>
    [HideInInspector]
    public bool bReadUserInput = true;

    void Awake()
    {
        m_instance = this;
        StudentPCNetManager.Instance.Connect();
    }

    void Update()
    {
        ThreadPool.MainLoop.Dispatch();
    }
}
