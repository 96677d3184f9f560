/*
 * Draws one robot's head icon and HP bar from robotsData[robotid], using sprites from the
 * TeamatesHP on the parent object. Robot ids up to 8 use red sprites and higher ids use blue ones.
 * Each Update reloads the sprites when the robot type changes, and refills the bar and recolors
 * the id text when curHP or fixHP changes.
 */
using UnityEngine;
using UnityEngine.UI;
using ZhandouServer;

public class TeamateHeadHP : MonoBehaviour {

    /// <summary>
    /// Channels are given as 0 to 255 values divided by 255f, because Color takes values from 0 to
    /// 1.
    /// </summary>
    static Color ColorRed  = new Color(253 / 255f, 73 / 255f, 63 / 255f, 1f);
    static Color ColorBlue = new Color(0, 145 / 255f, 252 / 255f, 1f);

    public Image hpslider;
    public Image imgDead;
    public Text textID;    
    public int robotid;
    byte robotType;

    ClientDataManager m_data;
    TeamatesHP m_teamates;

    /// <summary>
    /// -1 differs from any non-negative curHP, so the first frame sees a change and the bar is
    /// drawn at once.
    /// </summary>
    int m_hp = -1;
    int m_maxHp = 2000;

    // Use this for initialization
    void Start () {
        m_data = ClientDataManager.Instance;
        // The TeamatesHP component must be on the direct parent.
        m_teamates = transform.parent.GetComponent<TeamatesHP>();
        textID.color = Color.gray;
    }
	
	// Update is called once per frame
	void Update () {

        // The sprites are reloaded only when the type changes.
        if (robotType != m_data.robotsData[robotid].robotType)
        {
            robotType = m_data.robotsData[robotid].robotType;
            switch (robotType)
            {
                case (byte)RobotType.RobotTypeAttacker:
                    if (robotid <= 8)
                    {
                        hpslider.sprite = m_teamates.spHeroRedAlive;
                    }
                    else
                    {
                        hpslider.sprite = m_teamates.spHeroBlueAlive;
                    }
                    imgDead.sprite = m_teamates.spHeroDead;
                    break;
                case (byte)RobotType.RoberTypeNormol:
                    if (robotid <= 8)
                        hpslider.sprite = m_teamates.spInfantryRedAlive;
                    else
                        hpslider.sprite = m_teamates.spInfantryBlueAlive;
                    imgDead.sprite = m_teamates.spInfantryDead;
                    break;
                case (byte)RobotType.RobotTypeEngineer:
                    if (robotid <= 8)
                        hpslider.sprite = m_teamates.spSapperRedAlive;
                    else
                        hpslider.sprite = m_teamates.spSapperBlueAlive;
                    imgDead.sprite = m_teamates.spSapperDead;
                    break;
                // Walker robots reuse the sapper sprites.
                case (byte)RobotType.RobotTypeWalker:
                    if (robotid <= 8)
                        hpslider.sprite = m_teamates.spSapperRedAlive;
                    else
                        hpslider.sprite = m_teamates.spSapperBlueAlive;
                    imgDead.sprite = m_teamates.spSapperDead;
                    break;
                default:
                    if(robotid <= 8)
                        hpslider.sprite = m_teamates.spInfantryRedAlive;
                    else
                        hpslider.sprite = m_teamates.spInfantryBlueAlive;
                    imgDead.sprite = m_teamates.spInfantryDead;
                    break;
            }
        }


        // The max HP comes from fixHP; a change of it or of curHP refills the bar.
        if (m_hp != m_data.robotsData[robotid].curHP || m_maxHp != m_data.robotsData[robotid].fixHP)
        {
            m_hp = m_data.robotsData[robotid].curHP;
            m_maxHp = m_data.robotsData[robotid].fixHP;
            // A zero fixHP would mean dividing by zero, so the bar is emptied instead; otherwise a
            // curHP of 500 with a fixHP of 2000 fills a quarter of it.
            if (m_maxHp == 0)
            {
                hpslider.fillAmount = 0;
            }
            else
            {
                hpslider.fillAmount = (float)m_hp / m_maxHp;
            }
            // A robot with zero HP gets a gray id. A living one turns red for ids 1 to 8 and blue
            // for ids 11 to 18; any other id keeps its current color.
            if (m_hp == 0)
            {
                textID.color = Color.gray;
            }
            else
            {
                if ((robotid >= 1) && (robotid <= 8))
                {
                    textID.color = ColorRed;
                }
                else if ((robotid >= 11) && (robotid <= 18))
                {
                    textID.color = ColorBlue;
                }
            }
        }

    }
}
