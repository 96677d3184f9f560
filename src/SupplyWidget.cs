/*
 * Owns the state of the two supply stations and shares it with its SupplyMiddle and two
 * SupplyUIItem children. They read leftData, rightData, allBullets and the station indexes through
 * the reference that InitParent gives them. While the panel is enabled it frees the cursor and
 * turns off game input, and OnDisable restores both. Update follows the login status to mark the
 * stations offline or pick their indexes, then copies the two supplyStatus entries each frame
 * while logged in.
 */
using UnityEngine;
using ZhandouServer;

public class SupplyWidget : MonoBehaviour {

    public Color redColor;
    public Color greenColor;
    public Color yellowColor;

    public SupplyMiddle middleWidget;
    public SupplyUIItem leftUI;
    public SupplyUIItem rightUI;
    [HideInInspector]
    public SupplyDataItem leftData;
    [HideInInspector]
    public SupplyDataItem rightData;


    private ClientDataManager m_data;
    private INotifier notifier;

    [HideInInspector]
    public int loginState;
    [HideInInspector]
    public int leftIndex;
    [HideInInspector]
    public int rightIndex;
    [HideInInspector]
    public int allBullets;

    // Use this for initialization
    void Start () {
        // -1 makes the first Update see a change unless LoginStatus is itself -1, so the offline
        // or online branch runs once at start.
        loginState = -1;
        m_data = ClientDataManager.Instance;
        // The children read these objects in their own Update, so they must exist before the first
        // frame, which creating them here in Start ensures.
        leftData = new SupplyDataItem();
        rightData = new SupplyDataItem();
        notifier = new Notifier(ThreadPool.MainLoop);
        notifier.AddEvent(ProtoDef.CurGameProgressAck, OnCurGameProgress);
        middleWidget.InitParent(this);
        leftUI.InitParent(this);
        rightUI.InitParent(this);
    }
	
	// Update is called once per frame
	void Update () {

        // Repeated every frame, so the cursor stays free and game input stays off for as long as
        // the panel is enabled.
        GameManager.Instance.bReadUserInput = false;
        if (Cursor.lockState != CursorLockMode.None)
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        // Runs only on a status change. Any status other than LOGIN_SECCUESS marks both stations
        // offline. Going back to it picks the station indexes and clears only the offline code to
        // 0, keeping other states.
        if (loginState != m_data.LoginStatus)
        {
            loginState = m_data.LoginStatus;
            if (loginState != (int)UILoginManager.LOGINSTATUS.LOGIN_SECCUESS)
            {
                leftData.effect = 1; //未连接服务器
                rightData.effect = 1;
            }
            else
            {
                ClientOnline();
                if (leftData.effect == 1)
                {
                    leftData.effect = 0;
                }
                if (rightData.effect == 1)
                {
                    rightData.effect = 0;
                }
            }
        }

        if (loginState != (int)UILoginManager.LOGINSTATUS.LOGIN_SECCUESS)
        {
            return;
        }


        UpdateData();

	}

    void OnDisable()
    {
        GameManager.Instance.bReadUserInput = true;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        // Guards against the object being disabled before Start has created the data items. Codes
        // other than 1 return to 0, so compel or supply states do not outlast the panel, while the
        // offline code stays.
        if (leftData != null && rightData != null)
        {
            if (leftData.effect != 1)
            {
                leftData.effect = 0;
            }
            if (rightData.effect != 1)
            {
                rightData.effect = 0;
            }
        }
        
    }

    void UpdateData()
    {
        leftData.Supply = m_data.supplyStatus[leftIndex];
        rightData.Supply = m_data.supplyStatus[rightIndex];
        // The shown bullet count is the left station's usableBullets only.
        allBullets = leftData.Supply.usableBullets;
    }

    void OnCurGameProgress(RecvProtoEvent ev)
    {
    }

    void ClientOffline(string msg)
    {
        middleWidget.SetMiddleMessage(msg);
    }

    void OnEnable()
    {
        if (m_data == null)
            m_data = ClientDataManager.Instance;
        Debug.Log(string.Format("TeamID:{0} RobotID:{1}", m_data.ClientTeamID, m_data.rdata.robotID));
    }

    void ClientOnline()
    {
        // Red uses stations 1 and 2, and any other team uses 3 and 4. supplyStatus must
        // therefore hold at least five entries.
        if (m_data.ClientTeamID == (int)GameTeam.TEAMRED)
        {
            leftIndex = 1;
            rightIndex = 2;
        }
        else
        {
            leftIndex = 3;
            rightIndex = 4;
        }
    }
}
