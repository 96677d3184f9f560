/*
 * Shows and controls one supply station, left or right by itemstate, from the matching
 * SupplyDataItem on the SupplyWidget parent. Start caches the sprite, collider and label of each
 * of the three add buttons and hooks up the click handlers. Update then maps the station's effect
 * code each frame to robot and lamp sprites, the occupy and compel markers and the add buttons.
 * The add buttons are re-enabled only under codes 6 and 7, through UpdateBulletNumber; the other
 * handled codes disable them. An add click sends a GM command and hides this item's parent object,
 * while the compel button only changes the local effect code.
 */
using UnityEngine;

public class SupplyUIItem : MonoBehaviour {
    public enum ItemState
    {
        left,
        right
    };
    /// <summary>
    /// Set in the scene; it selects both the data side read in Update and the station index sent by
    /// the add handlers.
    /// </summary>
    public ItemState itemstate;
    public UISprite sp_robot;
    public UISprite sp_compel;
    public UISprite sp_occupy;
    public UIButton btn_compel;
    public UISprite sp_colorBar;
    public UIButton btn_add50;
    public UIButton btn_add100;
    public UIButton btn_add200;

    /// <summary>
    /// Filled in Start, so each add button needs a UISprite and a BoxCollider on itself and a
    /// UILabel among its children.
    /// </summary>
    private UISprite sp_add50;
    private UISprite sp_add100;
    private UISprite sp_add200;
    private UILabel label_add50;
    private UILabel label_add100;
    private UILabel label_add200;
    private BoxCollider collider_add50;
    private BoxCollider collider_add100;
    private BoxCollider collider_add200;

    private SupplyWidget m_parent;
    private ClientDataManager m_data;

    private int m_bullets;

	// Use this for initialization
	void Start () {
        m_data = ClientDataManager.Instance;
        sp_add50 = btn_add50.GetComponent<UISprite>();
        sp_add100 = btn_add100.GetComponent<UISprite>();
        sp_add200 = btn_add200.GetComponent<UISprite>();
        collider_add50 = btn_add50.GetComponent<BoxCollider>();
        collider_add100 = btn_add100.GetComponent<BoxCollider>();
        collider_add200 = btn_add200.GetComponent<BoxCollider>();
        label_add50 = btn_add50.GetComponentInChildren<UILabel>();
        label_add100 = btn_add100.GetComponentInChildren<UILabel>();
        label_add200 = btn_add200.GetComponentInChildren<UILabel>();
        btn_compel.onClick.Add(new EventDelegate(OnOmpelAddBullet));
        btn_add50.onClick.Add(new EventDelegate(OnAdd50Bullets));
        btn_add100.onClick.Add(new EventDelegate(OnAdd100Bullets));
        btn_add200.onClick.Add(new EventDelegate(OnAdd200Bullets));
	}
	// Update is called once per frame
	void Update () {
        // Each item reads only its own side. This needs InitParent to have run and the parent's
        // leftData and rightData to exist, both done in SupplyWidget.Start.
        if (itemstate == ItemState.left)
        {
            SwitchEffect(m_parent.leftData);
        }
        if (itemstate == ItemState.right)
        {
            SwitchEffect(m_parent.rightData);
        }
    }

    void SwitchEffect(SupplyDataItem item)
    {
        // Each code maps to exactly one effect method. A code outside 1 to 7, such as the 0 that
        // SupplyWidget sets after a reconnect or in OnDisable, leaves the item as it was.
        if (item.effect == 1)
        {
            ClientOfflineEffect();
            return;
        }
        if (item.effect == 4)
        {
            SupplyFreedEffect(item);
            return;
        }
        if (item.effect == 3)
        {
            SupplyOccupyEffect();
            return;
        }
        if (item.effect == 2)
        {
            UsableBulletIsEmptyEffect();
            return;
        }
        if (item.effect == 5)
        {
            OutCompelEffect();
            return;
        }
        if (item.effect == 6)
        {
            InCompelEffect();
            return;
        }
        if (item.effect == 7)
        {
            NormolEffect();
            return;
        }
    }

    void ClientOfflineEffect()
    {
        DisableAllBtn();
        sp_robot.spriteName = "supply_robot_dark";
        sp_colorBar.spriteName = "supply_lamp_gray";
        DisableOccupyAndCompel();
    }

    void UsableBulletIsEmptyEffect()
    {
        DisableAllBtn();
        sp_robot.spriteName = "supply_robot_dark";
        sp_colorBar.spriteName = "supply_lamp_gray";
        DisableOccupyAndCompel();
    }

    void SupplyFreedEffect(SupplyDataItem item)
    {
        DisableAllBtn();
        sp_colorBar.spriteName = "supply_lamp_yellow";
        // Only the button for the amount being made is switched to the in-progress sprite: a
        // makeBullets of 100 marks the 100 button, and an amount other than 50, 100 or 200 marks
        // none.
        if (item.Supply.makeBullets == 50)
        {
            sp_add50.spriteName = "supply_button_addbulleting";
        }
        if (item.Supply.makeBullets == 100)
        {
            sp_add100.spriteName = "supply_button_addbulleting";
        }
        if (item.Supply.makeBullets == 200)
        {
            sp_add200.spriteName = "supply_button_addbulleting";
        }

        // While the station's inSupply flag is set, the robot is lit and no marker shows;
        // otherwise the compel sprite is shown without the compel button.
        if (item.inSupply)
        {
            SetOccupyAndCompel(false, false, false);
            sp_robot.spriteName = "supply_robot_light";
        }
        else
        {
            SetOccupyAndCompel(false, true, false);
            sp_robot.spriteName = "supply_robot_dark";
        }
    }

    void SupplyOccupyEffect()
    {
        DisableAllBtn();
        sp_robot.spriteName = "supply_robot_dark";
        sp_colorBar.spriteName = "supply_lamp_red";
        SetOccupyAndCompel(true, false, false);
    }

    void OutCompelEffect()
    {
        DisableAllBtn();
        sp_robot.spriteName = "supply_robot_dark";
        sp_colorBar.spriteName = "supply_lamp_gray";
        SetOccupyAndCompel(false, false, true);
    }

    void InCompelEffect()
    {
        // Unlike the other non-ready states, this one does not call DisableAllBtn, so
        // UpdateBulletNumber keeps the affordable amounts selectable under the compel marker.
        sp_robot.spriteName = "supply_robot_dark";
        sp_colorBar.spriteName = "supply_lamp_yellow";
        SetOccupyAndCompel(false, true, false);
        UpdateBulletNumber();
    }

    void NormolEffect()
    {
        UpdateBulletNumber();
        DisableOccupyAndCompel();
        sp_robot.spriteName = "supply_robot_light";
        sp_colorBar.spriteName = "supply_lamp_green";
    }


    void DisableOccupyAndCompel()
    {
        sp_occupy.gameObject.SetActive(false);
        sp_compel.gameObject.SetActive(false);
        btn_compel.gameObject.SetActive(false);
    }

    void SetOccupyAndCompel(bool occupySp, bool compelSp, bool compelBtn)
    {
        sp_occupy.gameObject.SetActive(occupySp);
        sp_compel.gameObject.SetActive(compelSp);
        btn_compel.gameObject.SetActive(compelBtn);
    }

    void DisableAllBtn()
    {
        DisableButton50();
        DisableButton100();
        DisableButton200();
    }

    void EnableAllBtn()
    {
        ActivableButton50();
        ActivableButton100();
        ActivableButton200();
    }

    /// <summary>
    /// Enables each add button whose amount fits in allBullets. With 150 bullets the 50 and 100
    /// buttons are enabled and the 200 button is disabled; with 0 all three are disabled.
    /// </summary>
    void UpdateBulletNumber()
    {
        m_bullets = m_parent.allBullets;
        if (m_bullets == 0)
        {
            DisableButton50();
            DisableButton100();
            DisableButton200();
        }
        else if (m_bullets >= 50 && m_bullets < 100)
        {
            ActivableButton50();
            DisableButton100();
            DisableButton200();
        }
        else if (m_bullets >= 100 && m_bullets < 200)
        {
            ActivableButton50();
            ActivableButton100();
            DisableButton200();
        }
        else if (m_bullets >= 200)
        {
            ActivableButton50();
            ActivableButton100();
            ActivableButton200();
        }
    }
    /// <summary>
    /// Sends nothing; it sets this side's effect to 6, so the next Update of this item and of
    /// SupplyMiddle shows the compel state. The code stays 6 until SupplyWidget overwrites it on a
    /// login change or in OnDisable.
    /// </summary>
    void OnOmpelAddBullet()
    {
        if (itemstate == ItemState.left)
        {
            m_parent.leftData.effect = 6;
        }
        if (itemstate == ItemState.right)
        {
            m_parent.rightData.effect = 6;
        }
    }

    public void InitParent(SupplyWidget _parent)
    {
        m_parent = _parent;
    }

    public void DisableButton50()
    {
        // Disabling the collider as well as setting the state keeps NGUI from delivering clicks to
        // the button.
        btn_add50.state = UIButtonColor.State.Disabled;
        collider_add50.enabled = false;
    }

    public void ActivableButton50()
    {
        // Only a disabled button is reset to Normal, so a hover or pressed state set by NGUI is
        // left alone.
        if (btn_add50.state == UIButtonColor.State.Disabled)
        {
            btn_add50.state = UIButtonColor.State.Normal;
        }
        collider_add50.enabled = true;
    }
    private void DisableButton100()
    {
        btn_add100.state = UIButtonColor.State.Disabled;
        collider_add100.enabled = false;
    }

    public void ActivableButton100()
    {
        if (btn_add100.state == UIButtonColor.State.Disabled)
        {
            btn_add100.state = UIButtonColor.State.Normal;
        }
        collider_add100.enabled = true;
    }
    private void DisableButton200()
    {
        btn_add200.state = UIButtonColor.State.Disabled;
        collider_add200.enabled = false;
    }

    public void ActivableButton200()
    {
        if (btn_add200.state == UIButtonColor.State.Disabled)
        {
            btn_add200.state = UIButtonColor.State.Normal;
        }
        collider_add200.enabled = true;
    }

    void OnAdd50Bullets()
    {
        Debug.Log("请求加弹50");

        if (itemstate == ItemState.left)
        {
            // The left and right branches differ only in the station index; with leftIndex 1 and
            // robotID 3 this sends "-supplyfreed 1 3 50".
            SendGMOrder("-supplyfreed {0} {1} {2}", m_parent.leftIndex, m_data.rdata.robotID, 50);
        }
        if (itemstate == ItemState.right)
        {
            SendGMOrder("-supplyfreed {0} {1} {2}", m_parent.rightIndex, m_data.rdata.robotID, 50);
        }

        // Hides the object holding this item as soon as the request is sent.
        this.transform.parent.gameObject.SetActive(false);
    }

    void OnAdd100Bullets()
    {
        Debug.Log("请求加弹100");

        if (itemstate == ItemState.left)
        {
            SendGMOrder("-supplyfreed {0} {1} {2}", m_parent.leftIndex, m_data.rdata.robotID, 100);
        }
        if (itemstate == ItemState.right)
        {
            SendGMOrder("-supplyfreed {0} {1} {2}", m_parent.rightIndex, m_data.rdata.robotID, 100);
        }

        this.transform.parent.gameObject.SetActive(false);
    }

    void OnAdd200Bullets()
    {
        Debug.Log("请求加弹200");

        if (itemstate == ItemState.left)
        {
            SendGMOrder("-supplyfreed {0} {1} {2}", m_parent.leftIndex, m_data.rdata.robotID, 200);
        }
        if (itemstate == ItemState.right)
        {
            SendGMOrder("-supplyfreed {0} {1} {2}", m_parent.rightIndex, m_data.rdata.robotID, 200);
        }

        this.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// 发送GM指令
    /// </summary>
    private void SendGMOrder(string order, params object[] args) {
        // The formatted text is stored as UTF-8 bytes in cmd, and len is its character count cast
        // to byte. The struct is then serialized by ProtoManager and sent as a GMCommand proto.
        order = string.Format(order, args);
        GameMangerCommand msg = new GameMangerCommand();
        msg.cmd = System.Text.Encoding.UTF8.GetBytes(order);
        msg.len = (byte)order.Length;
        byte[] bytes = ProtoManager.StructToBytes(msg);
        UINetManager.Instance.SendProto(ProtoDef.GMCommand, bytes);
    }
}
