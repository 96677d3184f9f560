/*
 * Drives the in-battle HUD of a Unity client. At Start it builds the HUD widgets through
 * UIWidgetFactory and registers one handler per server message kind on a notifier bound to the
 * main-loop thread pool. Most handlers copy protocol fields into the shared ClientDataManager
 * singleton, which other widgets read. A few show messages, spawn warning or rune prefabs, or
 * route player communication packets between the server connection and a local student-PC loop.
 * Update polls the keyboard for panels, cursor lock and gun choice, measures FPS, and logs out
 * when sync packets stop arriving; custom drawing commands are stored per layer and the whole set
 * is redrawn with Vectrosity after each change.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using Vectrosity;
using ZhandouServer;

/// <summary>
/// Single scene instance reachable through the static Insntance property. Handlers keep game state
/// in ClientDataManager rather than in fields here; the custom drawing store in Custom_UI is the
/// exception.
/// </summary>
public class BattlePanel : MonoBehaviour
{
    /// <summary>
    /// Found in Start by searching the parent hierarchy. Every panel hotkey in Update runs only
    /// while its gmGroundEntity is null.
    /// </summary>
    private MainCanvas mainCanvas; //主画布
    public Transform bloodLayer;
    public Transform heatLayer;
    /// <summary>
    /// Records whether the P key has opened the module panel, so the next press closes it and locks
    /// and hides the cursor again.
    /// </summary>
    private bool m_modulePanelActive;
    [HideInInspector]
    public GameObject modulePanel;
    [HideInInspector]
    public GameObject tabPanel;
    [HideInInspector]
    public GameObject helpPanel;
    [HideInInspector]
    public GameObject supplyPanel;
    [HideInInspector]
    public GameObject supplyWithoutExportButtonPanel;

    public BuffWidget buffWidget;

    public MiddlePopupWidget middlePopupWidget;

    public WarningWidget warningWidget;

    [HideInInspector]
    public RobotDeathSequence destroySeq;
    [HideInInspector]
    public ResultSequence m_resultSeq;

    public HitHintWidget hitHintWidget;

    public MessageWidget msgWidget;

    //击打符文特效
    public GameObject runePrefab;

    /// <summary>
    /// Spawned under warningLayer by OnServerWarning, and only for warnings aimed at this client's
    /// team. Level 3 uses the 10 s variant when the warned robot is this client's own and the 5 s
    /// variant for teammates.
    /// </summary>
    public GameObject prefabWarningLevel1;
    public GameObject prefabWarningLevel2;
    public GameObject prefabWarningLevel2_2;
    public GameObject prefabWarningLevel3_5s;
    public GameObject prefabWarningLevel3_10s;
    public Transform warningLayer;

    /// <summary>
    /// Looked up by object name in Start, after CreateMainUI has run.
    /// </summary>
    private HorizontalHPSlider red_horizontalHPSlider;
    private HorizontalHPSlider blue_horizontalHPSlider;

    private OverHeatMask overHeatMaskWidget;

    /// <summary>
    /// Seconds since the last ServerSync packet. OnServerSync sets it to zero, and Update logs out
    /// once it passes 2 while logged in.
    /// </summary>
    private float m_heartTime;

    /// <summary>
    /// FPS sampling state: frames counts Update calls since lastInterval, and once more than
    /// updateInterval seconds of real time have passed, the rate is recomputed and written to
    /// textfps.
    /// </summary>
    private double lastInterval;
    private int frames = 0;
    private float updateInterval = 0.5f;
    private float fps;
    public UILabel textfps;
    private ClientDataManager m_data;
    [HideInInspector]
    public BattleState battleState;
    private UIWidgetFactory m_uiFactory;
    private int m_robotSubDeathType;
    private GameObject m_RelivingWidget = null;
    private GameObject m_airPlaneWidget = null;
    private GameObject m_shootWidget = null;


    /// <summary>
    /// Palette for custom drawings, all at half alpha. Start adds them to UI_Color in this order,
    /// so a packet's color index 0 selects UI_red and 7 selects UI_black.
    /// </summary>
    private Color UI_red = new Color(0.8156863f, 0.0627451f, 0.29803923f, 0.50f);
    private Color UI_orange = new Color(0.8862745f, 0.5803922f, 0.23137255f, 0.50f);
    private Color UI_yellow = new Color(0.96862745f, 0.8509804f, 0.29803923f, 0.50f);
    private Color UI_green = new Color(0.48235294f, 0.63529414f, 0.24705882f, 0.50f);
    private Color UI_cyan = new Color(0f, 0.6666667f, 0.5647059f, 0.50f);
    private Color UI_blue = new Color(0.18039216f, 0.65882355f, 0.8745098f, 0.50f);
    private Color UI_purple = new Color(0.43529412f, 0.2f, 0.5058824f, 0.5f);
    private Color UI_black = new Color(0.2627451f, 0.0627451f, 0.29803923f, 0.5f);
    private List<Color> UI_Color;

    /// <summary>
    /// Holds MAX_CustomUI_Layer dictionaries, one per drawing layer, each keyed by decoded graphic
    /// name and holding the latest packet for that graphic. DrawCustomUI edits it and then redraws
    /// every entry.
    /// </summary>
    private List<Dictionary<string, CustomUIData>> Custom_UI;
    private int MAX_CustomUI_Layer = 10;

    /// <summary>
    /// Set in Awake, which runs before any Start, so other components can reach this panel through
    /// Insntance from their own Start.
    /// </summary>
    private static BattlePanel m_instance = null;
    public static BattlePanel Insntance
    {
        get { return m_instance; }
    }

    void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// Created in Start on ThreadPool.MainLoop. The handlers registered on it are the entry points
    /// for every server message this panel reacts to.
    /// </summary>
    private INotifier notifier;
 
    void Start()
    {
        // The order fixed here is the color index scheme DrawCustomUI uses when it reads
        // med_UI_Data.color.
        UI_Color = new List<Color>();
        UI_Color.Add(UI_red);
        UI_Color.Add(UI_orange);
        UI_Color.Add(UI_yellow);
        UI_Color.Add(UI_green);
        UI_Color.Add(UI_cyan);
        UI_Color.Add(UI_blue);
        UI_Color.Add(UI_purple);
        UI_Color.Add(UI_black);


        // Every layer dictionary is created up front, so DrawCustomUI can index Custom_UI[layer]
        // for any layer from 0 to 9 without further checks.
        Custom_UI = new List<Dictionary<string, CustomUIData>>();
        for (int i = 0; i < MAX_CustomUI_Layer; i++)
            Custom_UI.Add(new Dictionary<string, CustomUIData>());

        m_data = ClientDataManager.Instance;
        notifier = new Notifier(ThreadPool.MainLoop);
        m_uiFactory = UIWidgetFactory.Instance;
        // The four panels are created here and later shown or hidden only by hotkeys in Update.
        tabPanel = UIWidgetFactory.CreateTabPanel();
        helpPanel = UIWidgetFactory.CreateHelpPanel();
        supplyPanel = UIWidgetFactory.CreateSuppyPanel();
        modulePanel = UIWidgetFactory.CreateSetModulePanel();

        // CreateMainUI must run before the Find calls below. They look for names with Unity's
        // "(Clone)" suffix, which belong to instantiated copies, so the lookups depend on those
        // copies already existing.
        CreateMainUI();
        mainCanvas = this.transform.GetComponentInParent<MainCanvas>();
        red_horizontalHPSlider = GameObject.Find("RedBaseHP(Clone)").GetComponent<HorizontalHPSlider>();
        blue_horizontalHPSlider = GameObject.Find("BlueBaseHP(Clone)").GetComponent<HorizontalHPSlider>();
        m_modulePanelActive = false;



        // Buff definitions are read from a CSV under StreamingAssets. The cursor starts locked and
        // hidden, and the hotkeys in Update free it when a panel needs clicking.
        BuffConfig.LoadConfig(Path.Combine(Application.streamingAssetsPath, "Config/BuffConfig.csv"));
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        // Each AddEvent ties one ProtoDef id to a handler. Every handler casts ev.proto to a fixed
        // type, so each handler must stay registered under the id whose payload type it expects.
        notifier.AddEvent(ProtoDef.ServerSyncAck, OnServerSync);
        notifier.AddEvent(ProtoDef.ServerBaseSyncAck, OnServerBaseSync);
        notifier.AddEvent(ProtoDef.FirstSyncAck, OnFirstSync);
        notifier.AddEvent(ProtoDef.CurGameProgressAck, OnCurGameProgress);
        notifier.AddEvent(ProtoDef.TeamNameAndLogoAck, OnTeamInfoAck);
        notifier.AddEvent(ProtoDef.HitNotify, OnHitNotify);
        notifier.AddEvent(ProtoDef.WarningAck, OnServerWarning);



        notifier.AddEvent(ProtoDef.OverLimit, OnOverLimit);
        notifier.AddEvent(ProtoDef.WeaponFire, OnWeaponFireNotify);
        notifier.AddEvent(ProtoDef.ResultDataAck, OnResultDataInfo);

        notifier.AddEvent(ProtoDef.JudgeMessage, OnJudgeMsg);
        notifier.AddEvent(ProtoDef.RobotStatusNotifiy, OnRobotStatusNotify);

        notifier.AddEvent(ProtoDef.RuneSyncAck, OnAttackRuneSync);
        notifier.AddEvent(ProtoDef.RuneNotify, OnRuneNotify);
        notifier.AddEvent(ProtoDef.BaseDefenceNotify, OnBaseDefenceNotify);

        notifier.AddEvent(ProtoDef.MapOffsetAck, OnMapAngleOffset);

        notifier.AddEvent(ProtoDef.ClientVersionQuery, OnVersionQuery);
        battleState = BattleState.Instance;

        // Communication packets arrive from two directions, the server and the local student PC,
        // and each direction has its own router.
        notifier.AddEvent(ProtoDef.ServerToClient, OnCommunicationByServer);
        notifier.AddEvent(ProtoDef.StudentPCToClient, OnCommunicationByStudentPC);

        notifier.AddEvent(ProtoDef.UpdateSupplyDataSync, OnSupplySync);

        notifier.AddEvent(ProtoDef.ElevatorNotify, OnElevatorNotify);
        notifier.AddEvent(ProtoDef.ChatAck, OnChatAck);
    }



    /// <summary>
    /// Per-frame polling of hotkeys, the heartbeat watchdog, the FPS counter and gun selection.
    /// </summary>
    void Update()
    {
        // P toggles the module panel. Opening it frees and shows the cursor so the panel can be
        // clicked; closing it locks and hides the cursor again.
        if (Input.GetKeyDown(KeyCode.P) && mainCanvas.gmGroundEntity == null)
        {
            if (!m_modulePanelActive)
            {
                modulePanel.SetActive(true);
                m_modulePanelActive = true;
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
            else
            {
                modulePanel.SetActive(false);
                m_modulePanelActive = false;
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }


        // F1 and Tab are hold-to-show: each panel is visible from key down until key up.
        if (Input.GetKeyDown(KeyCode.F1) && mainCanvas.gmGroundEntity == null)
        {
            helpPanel.SetActive(true);
        }

        if (Input.GetKeyUp(KeyCode.F1) && mainCanvas.gmGroundEntity == null)
        {
            helpPanel.SetActive(false);
        }

        // O toggles the supply panel, using the panel's own activeSelf as the state, with the same
        // cursor handling as P.
        if (UnityEngine.Input.GetKeyDown(KeyCode.O) && mainCanvas.gmGroundEntity == null)
        {
            if (supplyPanel.activeSelf)
            {
                supplyPanel.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
            else
            {
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                supplyPanel.SetActive(true);
            }
        }

        if (Input.GetKeyDown(KeyCode.Tab) && mainCanvas.gmGroundEntity == null)
        {
            tabPanel.SetActive(true);
        }

        if (Input.GetKeyUp(KeyCode.Tab) && mainCanvas.gmGroundEntity == null)
        {
            tabPanel.SetActive(false);
        }
        // Heartbeat watchdog. While logged in, time builds up here and OnServerSync resets it. If
        // more than 2 seconds pass without a sync, the client logs out, clears all robot data, and
        // the timer starts again from 0.
        if (m_data.LoginStatus == (int)UILoginManager.LOGINSTATUS.LOGIN_SECCUESS)
        {
            m_heartTime += Time.deltaTime;
            if (m_heartTime > 2)
            {
                m_heartTime = 0;
                Debug.Log("UDP");
                UILoginManager.Instance.Logout();
                ClearAllData();
            }
        }


        // Right Ctrl plus L flips the cursor between locked and hidden and free and visible, even
        // while gmGroundEntity is set. Any other lock mode is left unchanged.
        if (Input.GetKeyDown(KeyCode.L) && Input.GetKey(KeyCode.RightControl))
        {
            if (Cursor.lockState == CursorLockMode.None)
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
            else if (Cursor.lockState == CursorLockMode.Locked)
            {
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
        }

        // fps
        // Measure fps
        ++frames;
        // Example: 31 frames over 0.52 s of real time gives fps = 31 / 0.52 ≈ 59.6, which is shown
        // as text before the count restarts.
        var timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
            textfps.text = string.Empty + fps;
        }
        // Gun selection works only when logged in and this client's robot is the attacker type.
        // Key 1 sets gunType 0 and key 2 sets gunType 1.
        if (m_data.LoginStatus == (int)UILoginManager.LOGINSTATUS.LOGIN_SECCUESS && m_data.rdata.robotType == (byte)RobotType.RobotTypeAttacker)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                m_data.gunType = 0;
            }
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                m_data.gunType = 1;
            }
        }
    }

    /// <summary>
    /// Called by the heartbeat watchdog after logout. It calls ClearData on every entry of
    /// robotsData, including slots the sync loops never fill.
    /// </summary>
    private void ClearAllData()
    {
        for (int i = 0; i < m_data.robotsData.Length; i++)
        {
            m_data.robotsData[i].ClearData();
        }
    }

    /// <summary>
    /// Builds the HUD through the factory. The overheat mask and hit hint are parented to heatLayer
    /// and bloodLayer. Only the buff, hit hint, message and overheat components are kept as
    /// references; the other widgets live only in the scene.
    /// </summary>
    private void CreateMainUI()
    {
        GameObject overHeatMaskObject = m_uiFactory.CreateOverHeatMask(heatLayer);
        GameObject hitHintObject = m_uiFactory.CreatHitHint(bloodLayer);
        m_uiFactory.CreateTopWidget();
        m_uiFactory.CreateBaseHP();
        m_uiFactory.CreatMap();
        GameObject messageObject = m_uiFactory.CreatMessageWidget();
        GameObject buffObject = m_uiFactory.CreatBuffWidget();
        m_uiFactory.CreatOverLimitWidget();
        m_uiFactory.CreatHpWidget();
        m_airPlaneWidget = m_uiFactory.CreatAirplaneWidget();
        m_uiFactory.CreatDeathWidget();
        m_uiFactory.CreatShootWidget();
        m_uiFactory.CreateIdentifierWidget();
        m_uiFactory.CreateStatusLight();
        buffWidget = buffObject.GetComponent<BuffWidget>();
        hitHintWidget = hitHintObject.GetComponent<HitHintWidget>();
        msgWidget = messageObject.GetComponent<MessageWidget>();
        overHeatMaskWidget = overHeatMaskObject.GetComponent<OverHeatMask>();
    }

    /// <summary>
    /// Stores the result packet and its fields in ClientDataManager, copying the first 7 records.
    /// It then replaces any existing ResultSequence, calling Release on the old one first, so only
    /// the newest one stays alive.
    /// </summary>
    private void OnResultDataInfo(RecvProtoEvent ev)
    {
        ResultDataInfo recv = (ResultDataInfo)ev.proto;
        m_data.ResultInfo = recv;
        m_data.GameOverReason = recv.gameOverReasonID;
        m_data.WinTeamID = recv.winner;
        m_data.result_total_round = recv.total_round;
        m_data.result_game_id = recv.GameID;
        // recv.records and m_data.result_records must each hold at least 7 entries, or this loop
        // throws.
        for (int i = 0; i < 7; i++)
        {
            m_data.result_records[i] = recv.records[i];
        }
        if (m_resultSeq != null)
        {
            m_resultSeq.Release();
        }
        m_resultSeq = new ResultSequence();
        Debug.Log("收到结算协议");
    }

    void OnWeaponFireNotify(RecvProtoEvent ev)
    {
        WeaponFireNotify recv = (WeaponFireNotify)ev.proto;
        if (m_data.rdata.robotID != recv.robotid)
        {
            return;
        }
    }

    /// <summary>
    /// Hit effects play only for hits on this client's own robot. The armor number is passed on to
    /// choose the effect.
    /// </summary>
    void OnHitNotify(RecvProtoEvent ev)
    {
        HitNotify recv = (HitNotify)ev.proto;
        if (m_data.rdata.robotID != recv.robotId)
        {
            return;
        }
        hitHintWidget.PlayHitEffect(recv.armorNumber);
    }

    void OnJudgeMsg(RecvProtoEvent ev)
    {
        JudgeMessage recv = (JudgeMessage)ev.proto;
        // The message arrives as a byte buffer and is cut at the first NUL. When the NUL is at
        // position 0, the index > 0 test fails and the decoded string is kept whole.
        string str = Encoding.UTF8.GetString(recv.message);
        int index = str.IndexOf('\0');
        if (index > 0)
        {
            str = str.Substring(0, index);
        }
        msgWidget.AddMessage(str, (int)MessageType.NORMAL);
        Debug.Log(str);

    }

    void OnRobotStatusNotify(RecvProtoEvent ev)
    {
        RobotStatusNotify recv = (RobotStatusNotify)ev.proto;
        // recv.robotUserId is used directly as the robotsData index, unlike the sync handlers,
        // which remap team slots. A value outside the array throws.
        RobotStatus status = m_data.robotsData[recv.robotUserId].robotStatus;
        status.connState = recv.connState;
        status.joinState = recv.joinState;
        status.survivalState = recv.survivalState;
        status.deathSubState = recv.deathSubState;
        status.moduleOnline = recv.moduleOnline;
        status.batteryLow = recv.batteryLow;
        status.wifiWeak = recv.wifiWeak;
        status.idConflict = recv.idConflict;
    }

    /// <summary>
    /// Copies the round counters, 7 records and both teams' info. Team 0 is red and team 1 is blue,
    /// as the score assignments at the end show. Only college_name has trailing NULs trimmed; the
    /// other decoded strings keep any padding.
    /// </summary>
    void OnTeamInfoAck(RecvProtoEvent ev)
    {
        TeamNameAndLogos recv = (TeamNameAndLogos)ev.proto;
        m_data.totalRound = recv.totalRound;
        m_data.currentRound = recv.currentRound;
        for (int i = 0; i < 7;i++)
        {
            m_data.records[i] = recv.records[i];
        }
        for (int i = 0; i < 2; i++)
        {
            m_data.teamInfos[i].team_id = recv.teamsInfo[i].team_id;
            m_data.teamInfos[i].team_name = Encoding.UTF8.GetString(recv.teamsInfo[i].team_name);
            m_data.teamInfos[i].team_draw = Encoding.UTF8.GetString(recv.teamsInfo[i].team_draw);
            m_data.teamInfos[i].emblem = Encoding.UTF8.GetString(recv.teamsInfo[i].emblem);
            m_data.teamInfos[i].college_name = Encoding.UTF8.GetString(recv.teamsInfo[i].college_name);
            m_data.teamInfos[i].college_name = m_data.teamInfos[i].college_name.TrimEnd('\0');
            m_data.teamInfos[i].college_logo = Encoding.UTF8.GetString(recv.teamsInfo[i].college_logo);
            m_data.teamInfos[i].score = recv.teamsInfo[i].score;
        }
        m_data.ScoreRed = m_data.teamInfos[0].score;
        m_data.ScoreBlue = m_data.teamInfos[1].score;
    }

    void OnDestroy()
    {
    }

    void OnGUI()
    {
    }

    private void OnChatAck(RecvProtoEvent ev)
    {
        chat_message recv = (chat_message)ev.proto;
        string str = Encoding.UTF8.GetString(recv.messages);
        int index = str.IndexOf("\0");
        if (index > 0)
        {
            str = str.Substring(0, index);
        }
        msgWidget.AddMessage(str, (int)MessageType.NORMAL);
    }

    /// <summary>
    /// Main periodic sync. Each packet also resets the heartbeat timer that Update uses to decide
    /// when to log out.
    /// </summary>
    void OnServerSync(RecvProtoEvent ev)
    {
        ServerSync syncpack = (ServerSync)ev.proto;
        m_heartTime = 0;
        // While battling, leftTime feeds the game countdown, rounded up: 12.3 becomes 13, so 0
        // appears only once time has fully run out. In any other phase, leftTime feeds the
        // preparation countdown and GameLeftTime is held at 420.
        if (m_data.GameProgressStatus == (int)SystemStatus.BATTLING)
        {
            m_data.GameCountDownTime = (int)Math.Ceiling(syncpack.leftTime);
            m_data.GameLeftTime = syncpack.leftTime;
        }
        else
        {
            m_data.PrepareCountDownTime = (int)Math.Ceiling(syncpack.leftTime);
            m_data.GameLeftTime = 420d;
        }
        
        //红方
        for (int i = 0; i <= 7; ++i)
        {
            // Red sync slots 0-7 map to robotsData 1-8, for example slot 0 to index 1.
            UpdateRobotSyncData(i + 1, i, syncpack);
        }
        //蓝方
        for (int i = 8; i <= 15; ++i)
        {
            // Blue sync slots 8-15 map to robotsData 11-18, for example slot 9 to index 12. This
            // method never writes robotsData 9 or 10.
            UpdateRobotSyncData(i + 3, i, syncpack);
        }
        
        // In teaminfo, entry 0 is red and entry 1 is blue, matching the order of teamInfos.
        m_data.teamInfos[0].totalHurt = syncpack.teaminfo[0].TotalHurt;
        m_data.teamInfos[1].totalHurt = syncpack.teaminfo[1].TotalHurt;

    }

    /// <summary>
    /// Copies one robot's changing state from syncpack.robotsSyncData[syncIndex] into
    /// robotsData[robotIndex]. The caller does the team slot remapping, and both indexes must be
    /// within their arrays.
    /// </summary>
    private void UpdateRobotSyncData(int robotIndex, int syncIndex, ServerSync syncpack)
    {
        var sync = syncpack.robotsSyncData[syncIndex];

        m_data.robotsData[robotIndex].curHP = sync.curhp;
        m_data.robotsData[robotIndex].position.x = sync.x;
        m_data.robotsData[robotIndex].position.y = sync.y;
        m_data.robotsData[robotIndex].position.z = sync.z;
        // position holds four components: x, y and z take the coordinates, and w carries the
        // compass value.
        m_data.robotsData[robotIndex].position.w = sync.compass;

        //模块状态
        m_data.robotsData[robotIndex].robotModule.powerModule = sync.power;
        // The receiving arrays need at least 2 rfid, 3 blood, 3 shooterDetect and 10 strike
        // entries for the writes below.
        m_data.robotsData[robotIndex].robotModule.rfidNum = sync.rfidNum;
        m_data.robotsData[robotIndex].robotModule.rfid[0] = sync.rfid0;
        m_data.robotsData[robotIndex].robotModule.rfid[1] = sync.rfid1;
        m_data.robotsData[robotIndex].robotModule.bloodNum = sync.bloodNum;
        m_data.robotsData[robotIndex].robotModule.blood[0] = sync.blood0;
        m_data.robotsData[robotIndex].robotModule.blood[1] = sync.blood1;
        m_data.robotsData[robotIndex].robotModule.blood[2] = sync.blood2;
        m_data.robotsData[robotIndex].robotModule.shooterDetectNum = sync.shooterDetectNum;
        m_data.robotsData[robotIndex].robotModule.shooterDetect[0] = sync.shooterDetect0;
        m_data.robotsData[robotIndex].robotModule.shooterDetect[1] = sync.shooterDetect1;
        m_data.robotsData[robotIndex].robotModule.shooterDetect[2] = sync.shooterDetect2;
        m_data.robotsData[robotIndex].robotModule.uwbNum = sync.uwbNum;
        m_data.robotsData[robotIndex].robotModule.uwb = sync.uwb;
        m_data.robotsData[robotIndex].robotModule.strikeNum = sync.strikeNum;
        m_data.robotsData[robotIndex].robotModule.strike[0] = sync.strike0;
        m_data.robotsData[robotIndex].robotModule.strike[1] = sync.strike1;
        m_data.robotsData[robotIndex].robotModule.strike[2] = sync.strike2;
        m_data.robotsData[robotIndex].robotModule.strike[3] = sync.strike3;
        m_data.robotsData[robotIndex].robotModule.strike[4] = sync.strike4;
        m_data.robotsData[robotIndex].robotModule.strike[5] = sync.strike5;
        m_data.robotsData[robotIndex].robotModule.strike[6] = sync.strike6;
        m_data.robotsData[robotIndex].robotModule.strike[7] = sync.strike7;
        m_data.robotsData[robotIndex].robotModule.strike[8] = sync.strike8;
        m_data.robotsData[robotIndex].robotModule.strike[9] = sync.strike9;
        m_data.robotsData[robotIndex].robotModule.cameraNum = sync.cameraNum;
        m_data.robotsData[robotIndex].robotModule.camera = sync.camera;

        //动态信息
        m_data.robotsData[robotIndex].smallSpeed = sync.curSmallSpeed;
        m_data.robotsData[robotIndex].smallCurHeat = sync.curSmallHeatEnergy;
        m_data.robotsData[robotIndex].bigSpeed = sync.curBigSpeed;
        m_data.robotsData[robotIndex].bigCurHeat = sync.curBigHeatEnergy;
        m_data.robotsData[robotIndex].smallFrequence = sync.curSmallFreq;
        m_data.robotsData[robotIndex].bigFrequence = sync.curBigFreq;
        m_data.robotsData[robotIndex].curPower = sync.curPower;
        m_data.robotsData[robotIndex].cachePower = sync.cachePower;
        m_data.robotsData[robotIndex].customData1 = sync.coustomData1;
        m_data.robotsData[robotIndex].customData2 = sync.coustomData2;
        m_data.robotsData[robotIndex].customData3 = sync.coustomData3;
        m_data.robotsData[robotIndex].mask = sync.mask;
        m_data.robotsData[robotIndex].exp = sync.curExp;
        m_data.robotsData[robotIndex].RTSHpChangeVal = sync.rtsDmgData;
        m_data.robotsData[robotIndex].byAttackTotal = sync.byAttackTotal;
        m_data.robotsData[robotIndex].murderId = sync.murderId;
        m_data.robotsData[robotIndex].buffSlots = sync.buffSlot.buffArray;
        m_data.robotsData[robotIndex].warningCredit = sync.warningCredit;

        m_data.robotsData[robotIndex].bulletSum = sync.smallBulletsShootCnt;
        m_data.robotsData[robotIndex].golfSum = sync.bigBulletsShootCnt;

        m_data.robotsData[robotIndex].remaindReviveTime = sync.remaindReviveTime;
    }

    /// <summary>
    /// Copies each robot's fixed values (type, limits, level, reborn cooldown) using the same slot
    /// mapping as OnServerSync. Red i = 1..8 reads slot i - 1 and blue i = 11..18 reads slot i - 3,
    /// so robot 11 reads slot 8.
    /// </summary>
    void OnServerBaseSync(RecvProtoEvent ev)
    {
        ServerBaseSync syncpack = (ServerBaseSync)ev.proto;

        //红方
        for (int i = 1; i <= 8; i++)
        {
            int index = i - 1;
            m_data.robotsData[i].robotType = syncpack.robotsBaseSyncData[index].type;
            m_data.robotsData[i].fixHP = syncpack.robotsBaseSyncData[index].fixHp;
            m_data.robotsData[i].smallFixHeat = syncpack.robotsBaseSyncData[index].fixSmallHeatEnergy;
            m_data.robotsData[i].bigFixHeat = syncpack.robotsBaseSyncData[index].fixBigHeatEnergy;
            m_data.robotsData[i].smallFixSpeed = syncpack.robotsBaseSyncData[index].fixSmallSpeed;
            m_data.robotsData[i].bigFixSpeed = syncpack.robotsBaseSyncData[index].fixBigSpeed;
            m_data.robotsData[i].fixPower = syncpack.robotsBaseSyncData[index].fixPower;
            m_data.robotsData[i].fixCachePowerRecoverableThreshold = syncpack.robotsBaseSyncData[index].fixPowerBufferRecoverable;
            m_data.robotsData[i].fixCachePowerUnrecoverableThreshold = syncpack.robotsBaseSyncData[index].fixPowerBufferUnrecoverable;
            m_data.robotsData[i].level = syncpack.robotsBaseSyncData[index].level;
            m_data.robotsData[i].levelUpExp = syncpack.robotsBaseSyncData[index].fixExpUpgradeNeed;
            m_data.robotsData[i].curRebornCD = syncpack.robotsBaseSyncData[index].curRebornCD;
        }

        //蓝方
        for (int i = 11; i <= 18; i++)
        {
            int index = i - 3;
            m_data.robotsData[i].robotType = syncpack.robotsBaseSyncData[index].type;
            m_data.robotsData[i].fixHP = syncpack.robotsBaseSyncData[index].fixHp;
            m_data.robotsData[i].smallFixHeat = syncpack.robotsBaseSyncData[index].fixSmallHeatEnergy;
            m_data.robotsData[i].bigFixHeat = syncpack.robotsBaseSyncData[index].fixBigHeatEnergy;
            m_data.robotsData[i].smallFixSpeed = syncpack.robotsBaseSyncData[index].fixSmallSpeed;
            m_data.robotsData[i].bigFixSpeed = syncpack.robotsBaseSyncData[index].fixBigSpeed;
            m_data.robotsData[i].fixPower = syncpack.robotsBaseSyncData[index].fixPower;
            m_data.robotsData[i].fixCachePowerRecoverableThreshold = syncpack.robotsBaseSyncData[index].fixPowerBufferRecoverable;
            m_data.robotsData[i].fixCachePowerUnrecoverableThreshold = syncpack.robotsBaseSyncData[index].fixPowerBufferUnrecoverable;
            m_data.robotsData[i].level = syncpack.robotsBaseSyncData[index].level;
            m_data.robotsData[i].levelUpExp = syncpack.robotsBaseSyncData[index].fixExpUpgradeNeed;
            m_data.robotsData[i].curRebornCD = syncpack.robotsBaseSyncData[index].curRebornCD;
        }

    }

    /// <summary>
    /// SetState is called only when the phase has changed, so repeated progress packets don't
    /// re-enter the same state. The pause flag is copied on every packet.
    /// </summary>
    void OnCurGameProgress(RecvProtoEvent ev)
    {
        CurrentProgress recv = (CurrentProgress)ev.proto;
        if (m_data.GameProgressStatus != recv.curProgress)
        {
            battleState.SetState(recv.curProgress);
        }
        m_data.isPaused = recv.isPaused;
    }

    /// <summary>
    /// Initial snapshot. It sets the battle state without comparing to the current one and copies
    /// the pause flag. It fills every robot status with the sync mapping (status 0-7 to robots 1-8,
    /// status 8-15 to robots 11-18) and sets the map yaw offset, which OnMapAngleOffset can later
    /// overwrite.
    /// </summary>
    void OnFirstSync(RecvProtoEvent ev)
    {
        FirstSync syncpack = (FirstSync)ev.proto;
        battleState.SetState(syncpack.battleFirstData.progress);
        m_data.isPaused = syncpack.battleFirstData.isPaused;
        for (int i = 0; i < 16; i++)
        {
            if (i < 8)
            {
                RobotStatus status = m_data.robotsData[i + 1].robotStatus;
                status.connState = syncpack.robotstatus[i].connState;
                status.joinState = syncpack.robotstatus[i].joinState;
                status.survivalState = syncpack.robotstatus[i].survivalState;
                status.deathSubState = syncpack.robotstatus[i].deathSubState;
                status.moduleOnline = syncpack.robotstatus[i].moduleOnline;
                status.batteryLow = syncpack.robotstatus[i].batteryLow;
                status.wifiWeak = syncpack.robotstatus[i].wifiWeak;
                status.idConflict = syncpack.robotstatus[i].idConflict;
            }
            else
            {
                RobotStatus status = m_data.robotsData[i + 3].robotStatus;
                status.connState = syncpack.robotstatus[i].connState;
                status.joinState = syncpack.robotstatus[i].joinState;
                status.survivalState = syncpack.robotstatus[i].survivalState;
                status.deathSubState = syncpack.robotstatus[i].deathSubState;
                status.moduleOnline = syncpack.robotstatus[i].moduleOnline;
                status.batteryLow = syncpack.robotstatus[i].batteryLow;
                status.wifiWeak = syncpack.robotstatus[i].wifiWeak;
                status.idConflict = syncpack.robotstatus[i].idConflict;
            }
        }
        m_data.MapYawOffset = syncpack.courtYawOffset;
    }

    /// <summary>
    /// Ignored while this client's robot HP is below 0. Types 6 and 8 both play the hit effect with
    /// -1 as its argument; every other type does nothing.
    /// </summary>
    void OnOverLimit(RecvProtoEvent ev)
    {
        OverLimitNotify recv = (OverLimitNotify)ev.proto;
        if (m_data.rdata.curHP < 0)
        {
            return;
        }
        if (recv.type == 6)
        {
            hitHintWidget.PlayHitEffect(-1);
        } else if (recv.type == 8)
        {
            hitHintWidget.PlayHitEffect(-1);
        }
    }



    /// <summary>
    /// A warning for this client's team spawns a prefab under warningLayer, while one for the other
    /// team only adds a message line. Types other than 1, 2 and 3 are ignored.
    /// </summary>
    void OnServerWarning(RecvProtoEvent ev)
    {
        WarningNotify ack = (WarningNotify)ev.proto;

        if (ack.type == 1)
        {
            if (ack.team == m_data.ClientTeamID)
            {
                Instantiate(prefabWarningLevel1, warningLayer, false);
            }
            else
            {
                msgWidget.AddMessage("敌方1级警告", (int)MessageType.BLUE);
            }
        }
        else if (ack.type == 2)
        {
            if (ack.team == m_data.ClientTeamID)
            {
                Instantiate(prefabWarningLevel2, warningLayer, false);
            }
            else
            {
                msgWidget.AddMessage("敌方2级警告", (int)MessageType.BLUE);
            }
        }
        else if (ack.type == 3)
        {
            if (ack.team == m_data.ClientTeamID)
            {
                // A level 3 warning on this client's team picks the 10 s prefab when the warned
                // robot is this client's own, and the 5 s prefab for a teammate.
                if (ack.robotID == m_data.rdata.robotID)
                {
                    Instantiate(prefabWarningLevel3_10s, warningLayer, false);
                }
                else
                {
                    Instantiate(prefabWarningLevel3_5s, warningLayer, false);
                }
            }
            else
            {
                msgWidget.AddMessage("敌方3级警告", (int)MessageType.BLUE);
            }
        }
    }

    void OnAttackRuneSync(RecvProtoEvent ev)
    {
        var sync = (AttackRuneStatusSyncData)ev.proto;
        // Copies only the status of two rune entries, so the packet and attackRuneStatus must each
        // hold at least 2.
        for (int i = 0; i < 2; ++i)
        {
            m_data.attackRuneStatus[i].status = sync.attackRuneStatus[i].status;
        }
    }

    void OnRuneNotify(RecvProtoEvent ev)
    {
        var notify = (RuneNotify)ev.proto;
        string message = string.Empty;
        int msgType = (int)MessageType.NORMAL;
        string teamStr = string.Empty;
        // teamStr gets the enemy prefix "敌方" only for the rune id paired against this client's
        // team: 23 when red, 22 when blue. Any other id leaves it empty, so the message is worded
        // as this client's own side.
        if (m_data.ClientTeamID == (int)GameTeam.TEAMRED && notify.runeId == 23)
        {
            teamStr = "敌方";
        }
        if (m_data.ClientTeamID == (int)GameTeam.TEAMBLUE && notify.runeId == 22)
        {
            teamStr = "敌方";
        }
        
        // States 2 and 3 build the localization key by putting teamStr in front. Enemy events use
        // NORMAL style and own events use BLUE. Any other state leaves message and msgType at
        // their initial values.
        if (notify.state == 2)
        {
            message = LanguageManager.GetString(teamStr + "能量机关可激活"); 
            if (teamStr == "敌方")
            {
                msgType = (int)MessageType.NORMAL;
            }
            else
            {
                msgType = (int)MessageType.BLUE;
            }
        }
        if (notify.state == 3)
        {
            message = LanguageManager.GetString(teamStr + "能量机关已激活");
            if (teamStr == "敌方")
            {
                msgType = (int)MessageType.NORMAL;
            }
            else
            {
                msgType = (int)MessageType.BLUE;
            }
        }
        MessageWidget.ShowMessage(message, msgType,false);

        // The rune effect prefab spawns under this panel only when this client's own side reaches
        // state 3.
        if ((teamStr != "敌方") && (notify.state == 3))
        {
            Instantiate(runePrefab, this.transform, false);
        }

    }

    /// <summary>
    /// baseid 8 maps to red and 18 to blue. Any other id leaves baseTeamID at 0, which is reported
    /// as the enemy base unless ClientTeamID is also 0. Enemy messages use RED style and own
    /// messages BLUE.
    /// </summary>
    void OnBaseDefenceNotify(RecvProtoEvent ev)
    {
        var notify = (BaseDefenceNotify)ev.proto;

        int baseTeamID = 0;
        if (notify.baseid == 8)
        {
            baseTeamID = (int)GameTeam.TEAMRED;
        }
        else if (notify.baseid == 18)
        {
            baseTeamID = (int)GameTeam.TEAMBLUE;
        }
        if (m_data.ClientTeamID != baseTeamID)
        {
            // defenceType 100 gets the invincibility text. Any other value is shown as a
            // percentage; for example, 50 on the enemy base gives "敌方基地50%防御解除".
            if (notify.defenceType == 100)
            {
                msgWidget.AddMessage("敌方基地无敌解除", (int)MessageType.RED);
            }
            else
            {
                msgWidget.AddMessage("敌方基地" + notify.defenceType + "%防御解除", (int)MessageType.RED);
            }
        }
        else
        {
            if (notify.defenceType == 100)
            {
                msgWidget.AddMessage("我方基地无敌解除", (int)MessageType.BLUE);
            }
            else
            {
                msgWidget.AddMessage("我方基地" + notify.defenceType + "%防御解除", (int)MessageType.BLUE);
            }
        }
    }

    void OnMapAngleOffset(RecvProtoEvent ev)
    {
        var recv = (MapAngleOffset)ev.proto;
        m_data.MapYawOffset = recv.yawOffset;
    }

    /// <summary>
    /// Answers the server's query by marshalling a ClientVersion struct holding m_data.Version into
    /// bytes and sending it back as ClientVersionAck.
    /// </summary>
    void OnVersionQuery(RecvProtoEvent ev)
    {
        ClientVersion clientVersion = new ClientVersion();
        clientVersion.version = m_data.Version;
        byte[] clientVersionBytes = ProtoManager.StructToBytes(clientVersion);
        UINetManager.Instance.SendProto(ProtoDef.ClientVersionAck, clientVersionBytes);
    }

    /// <summary>
    /// Reads the Communication header from the start of proto.data and routes on receiver type.
    /// Type 3 re-encodes the packet with Encoder_A5 and posts it to the student-PC loop; type 2 is
    /// handled by this client. Any other receiver type is dropped.
    /// </summary>
    void OnCommunicationByServer(RecvProtoEvent recv)
    {
        var proto = (CommunicationByteData)recv.proto;
        var comm = (Communication)ProtoManager.BytesToStruct(proto.data, 0, typeof(Communication));
        if (CommunicationUtility.GetReceiverType(comm.receiverid) == 3)
        {
            byte[] bytes = CommunicationCompiler.Encoder_A5(recv.proto);
            SendStudentPcProtoEvent ev = new SendStudentPcProtoEvent(bytes);
            ThreadPool.StudentPCLoop.PostEvent(ev);
        }
        if (CommunicationUtility.GetReceiverType(comm.receiverid) == 2)
        {
            // client 才可以操作此数据
            this.OnCommunication(proto, comm);
        }
    }

    /// <summary>
    /// Packets from the local student PC first have their sender id overwritten with this client's
    /// id, so the forwarded sender field always names this client.
    /// </summary>
    void OnCommunicationByStudentPC(RecvProtoEvent ev)
    {
        CommunicationByteData proto = (CommunicationByteData)ev.proto;
        var comm = (Communication)ProtoManager.BytesToStruct(proto.data, 0, typeof(Communication));

        comm.senderid = (ushort)CommunicationUtility.TransfromCommunicationID(m_data.ClientUserID); // 修复 senderid

        //将修复完毕的数据仍拷贝会数组内
        byte[] result = ProtoManager.StructToBytes(comm);
        // Writes the patched header back over the first result.Length bytes of proto.data, leaving
        // the payload after it unchanged.
        Array.Copy(result, 0, proto.data, 0, result.Length);


        // Receiver type 2 addressed to this client is handled locally, as if the server had echoed
        // it back. Everything else is forwarded to the server, but only while logged in; otherwise
        // it is dropped.
        if (CommunicationUtility.GetReceiverType(comm.receiverid) == 2)
        {
            if (m_data.ClientUserID == CommunicationUtility.TransfromCommunicationID(comm.receiverid))
            {
                // 如果是自己 直接用服务器的ack 模拟发一个 客户端的消息
                OnCommunication(proto, comm);
            }
            else
            {
                if (m_data.LoginStatus != (int)UILoginManager.LOGINSTATUS.LOGIN_SECCUESS)
                {
                    return;
                }
                UINetManager.Instance.SendProto(ProtoDef.ClientToServer, ProtoManager.StructToBytes(proto));
            }
        }
        else
        {
            if (m_data.LoginStatus != (int)UILoginManager.LOGINSTATUS.LOGIN_SECCUESS)
            {
                return;
            }
            UINetManager.Instance.SendProto(ProtoDef.ClientToServer, ProtoManager.StructToBytes(proto));
        }
    }

    /// <summary>
    /// The payload starts right after the Communication header, whose size is Marshal.SizeOf of
    /// that struct. dataid 0xD200 carries custom values copied into ClientDataManager, 0x0100
    /// carries a drawing command, and any other id is treated as UTF-8 text.
    /// </summary>
    private void OnCommunication(CommunicationByteData proto, Communication comm)
    {
        if (comm.dataid == 0xD200)
        {
            int headSize = Marshal.SizeOf(typeof(Communication));

            ClientCustomData ccData = (ClientCustomData)ProtoManager.BytesToStruct(proto.data, headSize, typeof(ClientCustomData));
            m_data.data1 = ccData.data1;
            m_data.data2 = ccData.data2;
            m_data.data3 = ccData.data3;
            m_data.mask = ccData.mask;
        }
        else if (comm.dataid == 0x0100)
        {
            int headSize = Marshal.SizeOf(typeof(Communication));

            CustomUIData UI_data = (CustomUIData)ProtoManager.BytesToStruct(proto.data, headSize, typeof(CustomUIData));
            DrawCustomUI(UI_data);
        }
        else
        {
            int headSize = Marshal.SizeOf(typeof(Communication));
            // Decodes every byte after the header, cuts the text at the first NUL (even one at
            // position 0), and shows the result in RED style.
            string text = Encoding.UTF8.GetString(proto.data, headSize, proto.data.Length - headSize);
            int index = text.IndexOf('\0');
            if (index != -1)
            {
                text = text.Substring(0, index);
            }
            MessageWidget.ShowMessage(text, (int)MessageType.RED,false);
        }

    }


    /// <summary>
    /// Stores the packet under its supplyId in supplyStatus, so a later packet for the same id
    /// replaces it.
    /// </summary>
    private void OnSupplySync(RecvProtoEvent ev)
    {
        SupplySync syncPack = (SupplySync)ev.proto;
        m_data.supplyStatus[syncPack.supplyId] = syncPack;
    }

    /// <summary>
    /// Only three exact state values produce a message: the value held in up, the value held in
    /// odd_is_up, and 0. Any other state is ignored.
    /// </summary>
    private void OnElevatorNotify(RecvProtoEvent notify)
    {
        ElevatorNotify info = (ElevatorNotify)notify.proto;

        uint up = 511;
        if (info.state == up)
        {
            MessageWidget.ShowMessage(LanguageManager.GetString("升降机全升"), (int)MessageType.RED,false);
        }

        uint odd_is_up = 273;
        if (info.state == odd_is_up)
        {
            MessageWidget.ShowMessage(LanguageManager.GetString("升降机135升起"), (int)MessageType.RED, false);
        }


        if (info.state == 0)
        {
            MessageWidget.ShowMessage(LanguageManager.GetString("升降机全降"), (int)MessageType.RED, false);
        }
    }
    /// <summary>
    /// Applies one drawing command to Custom_UI, then clears the drawing canvas and redraws every
    /// stored graphic from layer 0 to 9, so each command costs a full redraw. A layer outside 0-9
    /// is rejected before anything changes.
    /// </summary>
    private void DrawCustomUI(CustomUIData UI_data)
    {
        int layer = UI_data.layer;
        if (layer < 0 || layer >= MAX_CustomUI_Layer) return;
        // The whole graphic_name byte array is decoded, trailing bytes included, so two commands
        // refer to the same graphic only if every byte matches.
        string graphic_name = Encoding.ASCII.GetString(UI_data.graphic_name);
        int operate_type = UI_data.operate_type;
        // operate_type 1 adds only when the name is absent, so duplicates are ignored. 2 replaces
        // only an existing entry, 3 removes one, 4 clears this layer and 5 clears all layers. 0
        // and unknown values change nothing but still trigger the redraw.
        switch (operate_type)
        {
            case 0:
                break;
            case 1:
                if (!Custom_UI[layer].ContainsKey(graphic_name))
                {
                    Custom_UI[layer].Add(graphic_name, UI_data);
                }
                break;
            case 2:
                if (Custom_UI[layer].ContainsKey(graphic_name))
                {
                    Custom_UI[layer][graphic_name] = UI_data;
                }
                break;
            case 3:
                if (Custom_UI[layer].ContainsKey(graphic_name))
                {
                    Custom_UI[layer].Remove(graphic_name);
                }
                break;
            case 4:
                Custom_UI[layer].Clear();
                break;
            case 5:
                for (int i = 0; i < MAX_CustomUI_Layer; i++)
                    Custom_UI[i].Clear();
                break;
            default:
                break;

        }

        // Destroys every child of the object named VectorCanvas; Unity carries out Destroy at the
        // end of the frame. If no such object exists, the redraw still goes ahead.
        GameObject go = GameObject.Find("VectorCanvas");
        if (go)
        {
            foreach(Transform child in go.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }
            
        // Draw the UI_data of every layer
        for (int layer_i = 0; layer_i < MAX_CustomUI_Layer; layer_i++)
        {
            // Layers are drawn in ascending order, so a higher layer is drawn after a lower one,
            // and empty layers are skipped.
            if (Custom_UI[layer_i].Count == 0) continue;

            foreach (string graph_name in Custom_UI[layer_i].Keys)
            {
                CustomUIData med_UI_Data = Custom_UI[layer_i][graph_name];
                int width = med_UI_Data.width;
                int graphic_type = med_UI_Data.graphic_type;
                int color = med_UI_Data.color;
                if (width == 0) continue;   // 线宽为0时不显示
                // Entries with a color index outside UI_Color (0-7) stay stored but are not drawn,
                // the same as width 0.
                if (color < 0 || color >= UI_Color.Count) continue;
                // Line uses the start and end points, and rectangle uses them as corners. Circle
                // uses start as center with radius. Ellipse uses start as center with end_x and
                // end_y as its radii. Arc also passes start_angle and end_angle. Type 0 and
                // unknown types draw nothing.
                switch (graphic_type)
                {
                    case 0:
                        break;
                    case 1: //直线
                        var line = new VectorLine(graph_name, new List<Vector2>()
                            {
                            new Vector2(med_UI_Data.start_x, med_UI_Data.start_y),
                            new Vector2(med_UI_Data.end_x, med_UI_Data.end_y)
                            }, width, LineType.Continuous, Joins.Weld);
                        line.SetColor(UI_Color[color]);
                        line.Draw();
                        break;
                    case 2: //矩形
                        var rect = new VectorLine(graph_name, new List<Vector2>(8), width, LineType.Continuous, Joins.Weld);
                        rect.MakeRect(new Vector2(med_UI_Data.start_x, med_UI_Data.start_y), new Vector2(med_UI_Data.end_x, med_UI_Data.end_y));
                        rect.SetColor(UI_Color[color]);
                        rect.Draw();
                        break;
                    case 3: //整圆
                        var circle = new VectorLine(graph_name, new List<Vector2>(100), width, LineType.Continuous);
                        circle.MakeCircle(new Vector2(med_UI_Data.start_x, med_UI_Data.start_y), med_UI_Data.radius);
                        circle.SetColor(UI_Color[color]);
                        circle.Draw();
                        break;
                    case 4: //椭圆
                        var ellipse = new VectorLine(graph_name, new List<Vector2>(100), width, LineType.Continuous, Joins.Weld);
                        ellipse.MakeEllipse(new Vector2(med_UI_Data.start_x, med_UI_Data.start_y), med_UI_Data.end_x, med_UI_Data.end_y);
                        ellipse.SetColor(UI_Color[color]);
                        ellipse.Draw();
                        break;
                    case 5: //圆弧
                        var arc = new VectorLine(graph_name, new List<Vector2>(100), width, LineType.Continuous, Joins.Weld);
                        arc.MakeArc(new Vector2(med_UI_Data.start_x, med_UI_Data.start_y), med_UI_Data.end_x, med_UI_Data.end_y, med_UI_Data.start_angle, med_UI_Data.end_angle);
                        arc.SetColor(UI_Color[color]);
                        arc.Draw();
                        break;
                    case 6: //浮动字符
                        var textLine = new VectorLine(graph_name, new List<Vector2>(3), width, LineType.Continuous, Joins.Weld);
                        // The text length is clamped to the buffer: text_length 12 with a 30-byte
                        // text array copies 12 bytes, and text_length 50 copies 30. The bytes are
                        // decoded as ASCII and drawn at the start point with radius passed as the
                        // size.
                        int text_length = Math.Min(med_UI_Data.text_length, med_UI_Data.text.Length);
                        byte[] bytes_text = new byte[text_length];
                        Array.Copy(med_UI_Data.text, bytes_text, text_length);
                        String text = Encoding.ASCII.GetString(bytes_text);
                        textLine.MakeText(text, new Vector2(med_UI_Data.start_x, med_UI_Data.start_y), med_UI_Data.radius);
                        textLine.SetColor(UI_Color[color]);
                        textLine.Draw();
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
