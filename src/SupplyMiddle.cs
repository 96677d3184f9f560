/*
 * Drives the middle panel of the supply screen from the two station states held by its
 * SupplyWidget parent. Each frame Update copies the parent's allBullets into the bullet label.
 * SwitchEffect then reduces the left and right effect codes to one display state and calls the
 * matching method, which sets the message box, the state label and the colors. SetMiddleMessage
 * decides whether the message label and frame are shown. InitParent must have run before the first
 * Update, since every frame reads m_parent; SupplyWidget.Start calls it.
 */
using UnityEngine;

public class SupplyMiddle : MonoBehaviour {

    public UILabel middle_leftBulletsLabel;
    public UILabel middle_supplyStateLabel;
    public UISprite middle_messageFrame;
    public UILabel middle_messgeLabel;

    private SupplyWidget m_parent;
    private ClientDataManager m_data;

    private int m_bullets;

	// Use this for initialization
	void Start () {
        m_data = ClientDataManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {
        m_bullets = m_parent.allBullets;
        middle_leftBulletsLabel.text = "" + m_bullets;

        SwitchEffect();
	}

    /// <summary>
    /// Codes are tested in the fixed order 1, 2, 4, 3, 6, 5, 7, and the first code found on either
    /// side wins, so left 7 with right 1 shows the offline state. A code that matches none of them,
    /// such as 0, changes nothing, and the panel keeps its last look apart from the bullet count.
    /// </summary>
    void SwitchEffect()
    {
        int left = m_parent.leftData.effect;
        int right = m_parent.rightData.effect;
        if (left == 1 || right == 1)
        {
            ClientOfflineEffect();
            return;
        }
        if (left == 2 || right == 2)
        {
            UsableBulletIsEmptyEffect();
            return;
        }
        if (left == 4 || right == 4)
        {
            SupplyFreedEffect();
            return;
        }
        if (left == 3 || right == 3)
        {
            SupplyOccupyEffect();
            return;
        }
        if (left == 6 || right == 6)
        {
            InCompelEffect();
            return;
        }
        if (left == 5 || right == 5)
        {
            OutCompelEffect();
            return;
        }
        if (left == 7 || right == 7)
        {
            NormolEffect();
            return;
        }
    }

    void ClientOfflineEffect()
    {
        SetMiddleMessage("未连接服务器");
        // Runs after Update has written allBullets into this label, so in this state the label
        // shows 0 every frame.
        middle_leftBulletsLabel.text = "0";
        middle_leftBulletsLabel.color = Color.white;
        middle_supplyStateLabel.text = "";
    }

    void UsableBulletIsEmptyEffect()
    {
        SetMiddleMessage("余弹不足");
        middle_leftBulletsLabel.color = Color.white;
        middle_supplyStateLabel.text = "";
    }

    void SupplyFreedEffect()
    {
        SetMiddleMessage("");
        middle_supplyStateLabel.text = "加弹中";
        middle_supplyStateLabel.color = m_parent.yellowColor;
        middle_leftBulletsLabel.color = m_parent.yellowColor;
    }

    void SupplyOccupyEffect()
    {
        SetMiddleMessage("");
        middle_supplyStateLabel.text = "";
        middle_leftBulletsLabel.color = Color.white;
    }

    void OutCompelEffect()
    {
        SetMiddleMessage("强制加弹");
        middle_supplyStateLabel.text = "";
        middle_leftBulletsLabel.color = Color.white;
    }

    void InCompelEffect()
    {
        SetMiddleMessage("");
        middle_leftBulletsLabel.color = Color.white;
        middle_supplyStateLabel.text = "已进入强制加弹状态";
        middle_supplyStateLabel.color = m_parent.yellowColor;
    }

    void NormolEffect()
    {
        // SetMiddleMessage("") hides both the label and the frame, and the label alone is then
        // shown again for the green ready text, so that text appears without the frame.
        SetMiddleMessage("");
        middle_messgeLabel.gameObject.SetActive(true);
        middle_leftBulletsLabel.color = Color.white;
        middle_messgeLabel.text = "准备就绪，选择加弹数";
        middle_messgeLabel.color = m_parent.greenColor;
    }

    public void InitParent(SupplyWidget _parent)
    {
        m_parent = _parent;
    }

    public void SetMiddleMessage(string msg)
    {
        if (msg == "")
        {
            middle_messgeLabel.gameObject.SetActive(false);
            middle_messageFrame.gameObject.SetActive(false);
        }
        else
        {
            middle_messgeLabel.gameObject.SetActive(true);
            middle_messageFrame.gameObject.SetActive(true);
        }

        // The compel message is not written as given: it gets white color, the explanation frame
        // sprite and a longer multi-line text. Every other message, including the empty one, gets
        // the parent's red color and the warning sprite. MakePixelPerfect resizes the frame to the
        // new sprite.
        if (msg == "强制加弹")
        {
            middle_messgeLabel.color = Color.white;
            middle_messageFrame.spriteName = "supply_middle_explain_frame";
            middle_messgeLabel.text = "\n点击强制加弹按钮可在检测不到\n车辆的情况下强行打开加弹闸\n口，请谨慎使用";
            middle_messageFrame.MakePixelPerfect();
        }
        else
        {
            middle_messgeLabel.text = msg;
            middle_messgeLabel.color = m_parent.redColor;
            middle_messageFrame.spriteName = "supply_warningpanel";
            middle_messageFrame.MakePixelPerfect();
        }
    }

    public void HideMiddleMessage()
    {
        
        if (middle_messgeLabel.gameObject.activeSelf)
        {
            middle_messgeLabel.gameObject.SetActive(false);
        }
        if (middle_messageFrame.gameObject.activeSelf)
        {
            middle_messageFrame.gameObject.SetActive(false);
        }
    }
}
