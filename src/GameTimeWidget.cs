using UnityEngine;
using ZhandouServer;

public class GameTimeWidget : MonoBehaviour
{
    public UISprite redimg;
    public UISprite blueimg;
    public UILabel time;

    private ClientDataManager m_data;
    private int m_seconds;
    private byte m_teamID;

    // Use this for initialization
    void Start()
    {
        m_teamID = 0;
        m_seconds = 0;
        time.text = "0:00";
        m_data = ClientDataManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Team 0 is ignored. TEAMRED shows red and TEAMBLUE blue; any other id keeps the current
        // image.
        if (m_data.ClientTeamID != 0 && m_teamID != m_data.ClientTeamID)
        {
            m_teamID = m_data.ClientTeamID;
            if (m_teamID == (int)GameTeam.TEAMRED)
            {
                SetTeamColor("red");
            }
            else if(m_teamID == (int)GameTeam.TEAMBLUE)
            {
                SetTeamColor("blue");
            }
            
        }

        // The countdown shows only while GameProgressStatus is BATTLING. In any other status the
        // label resets to 0:00 once and then stops updating.
        if (m_data.GameProgressStatus == (int)SystemStatus.BATTLING)
        {
            if (m_seconds != m_data.GameCountDownTime)
            {
                m_seconds = m_data.GameCountDownTime;
                SetTime(m_seconds);
            }
        }
        else
        {
            if (m_seconds == 0)
            {
                return;
            }
            m_seconds = 0;
            SetTime(m_seconds);
        }

    }

    public void SetTime(int seconds)
    {
        m_seconds = seconds;
        // Example: 125 seconds shows "2:05".
        time.text = string.Format("{0}:{1:D2}", seconds / 60, seconds % 60);
    }

    public void SetTeamColor(string strColor)
    {
        if (strColor == "blue")
        {
            blueimg.gameObject.SetActive(true);
            redimg.gameObject.SetActive(false);
        }
        else
        {
            blueimg.gameObject.SetActive(false);
            redimg.gameObject.SetActive(true);
        }
    }
}
