/*
 * Builds the battle screen in code. Prefab makes bare root objects and registers them with
 * Resources under their names, and Child hangs named objects under a parent. The setup methods add
 * the scripts' components and fill their public fields with those children. Load registers the
 * prefabs, then builds the canvas, then creates the GameManager, so every other object exists when
 * the GameManager's Awake runs. Click plays a button press by running the callbacks of its
 * UIButton.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle scene and the prefabs that the scripts load, as the Unity editor holds them: the objects that the
/// inspector fields name, wired, and blank placeholders for the art.
/// </summary>
public class BattleScene
{
    public static void Load()
    {
        RegisterPrefabs();
        CreateCanvas();
        // Adding the component runs GameManager's Awake at once under Unity's rules, and that
        // Awake opens the student-PC link, so this stays the last step.
        new GameObject("GameManager").AddComponent<GameManager>();
    }

    /// <summary>
    /// NGUI's click on the button of the object at that path: it runs only while the button's collider is enabled.
    /// </summary>
    public static void Click(string path)
    {
        // A path that matches no object, or an object without a BoxCollider or UIButton, throws
        // here; the command loop catches the error and prints it.
        GameObject go = GameObject.Find(path);
        // A button whose collider is disabled gets no press, as on screen; Button below gives
        // every button it builds a collider.
        if (go.GetComponent<BoxCollider>().enabled)
        {
            foreach (EventDelegate callback in go.GetComponent<UIButton>().onClick)
            {
                callback.Execute();
            }
        }
    }

    /// <summary>
    /// The rune and warning objects are registered here rather than in RegisterPrefabs, and the
    /// panel keeps direct references to them.
    /// </summary>
    public static void CreateCanvas()
    {
        GameObject canvas = new GameObject("MainCanvas");
        canvas.AddComponent<MainCanvas>();
        BattlePanel panel = Child(canvas.transform, "BattlePanel").AddComponent<BattlePanel>();
        panel.bloodLayer = Child(panel.transform, "BloodLayer").transform;
        panel.heatLayer = Child(panel.transform, "HeatLayer").transform;
        panel.warningLayer = Child(panel.transform, "WarningLayer").transform;
        panel.textfps = Child(panel.transform, "FPS").AddComponent<UILabel>();
        panel.runePrefab = Prefab("Rune");
        panel.prefabWarningLevel1 = Prefab("WarningLevel1");
        panel.prefabWarningLevel2 = Prefab("WarningLevel2");
        panel.prefabWarningLevel2_2 = Prefab("WarningLevel2_2");
        panel.prefabWarningLevel3_5s = Prefab("WarningLevel3_5s");
        panel.prefabWarningLevel3_10s = Prefab("WarningLevel3_10s");
    }

    public static void RegisterPrefabs()
    {
        foreach (string name in new[] { "Map", "OverLimitWidget", "AirplaneWidget", "DeathWidget", "ShootWidget", "IdentifierWidget", "StatusLight", "ResultPanel" })
        {
            Prefab(name);
        }
        foreach (string name in new[] { "TabPanel", "HelpPanel", "ModulePanel" })
        {
            Prefab(name).SetActive(false);
        }
        Prefab("OverHeatMask").AddComponent<OverHeatMask>();
        Prefab("BuffWidget").AddComponent<BuffWidget>();
        Prefab("RedBaseHP").AddComponent<HorizontalHPSlider>();
        Prefab("BlueBaseHP").AddComponent<HorizontalHPSlider>();

        GameTimeWidget top = Prefab("TopWidget").AddComponent<GameTimeWidget>();
        top.redimg = Child(top.transform, "RedImage").AddComponent<UISprite>();
        top.redimg.spriteName = "top_red";
        top.blueimg = Child(top.transform, "BlueImage").AddComponent<UISprite>();
        top.blueimg.spriteName = "top_blue";
        top.time = Child(top.transform, "Time").AddComponent<UILabel>();

        MessageWidget messages = Prefab("MessageWidget").AddComponent<MessageWidget>();
        // Four lines, Line0 to Line3. AddMessage moves each text up one line and writes the newest
        // into lines[3], so Line0 holds the oldest.
        messages.lines = new UILabel[4];
        for (int i = 0; i < messages.lines.Length; i++)
        {
            messages.lines[i] = Child(messages.transform, "Line" + i).AddComponent<UILabel>();
        }

        HitHintWidget hint = Prefab("HitHint").AddComponent<HitHintWidget>();
        // PlayHitEffect indexes armorHints by the armor number, so numbers 0-3 pick an armor hint
        // and -1 picks the screen hint. All the hints start hidden, and Update hides them all
        // again 0.5 s after a hit.
        hint.armorHints = new GameObject[4];
        for (int i = 0; i < hint.armorHints.Length; i++)
        {
            hint.armorHints[i] = Child(hint.transform, "Armor" + i);
            hint.armorHints[i].SetActive(false);
        }
        hint.screenHint = Child(hint.transform, "Screen");
        hint.screenHint.SetActive(false);

        TeamatesHP teamates = Prefab("HpWidget").AddComponent<TeamatesHP>();
        // Each public instance field that TeamatesHP itself declares gets a blank Sprite named
        // after the field. Inherited fields are left out, and a field that cannot hold a Sprite
        // makes SetValue throw.
        foreach (FieldInfo field in typeof(TeamatesHP).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            field.SetValue(teamates, new Sprite { name = field.Name });
        }
        // Makes 16 heads: ids 9 and 10 are skipped, which leaves Robot1-Robot8 for red and
        // Robot11-Robot18 for blue, the ids that ClientDataManager.robotsData uses.
        for (int id = 1; id <= 18; id++)
        {
            if (id > 8 && id < 11)
            {
                continue;
            }
            TeamateHeadHP head = Child(teamates.transform, "Robot" + id).AddComponent<TeamateHeadHP>();
            head.robotid = id;
            head.hpslider = Child(head.transform, "HP").AddComponent<Image>();
            head.imgDead = Child(head.transform, "Dead").AddComponent<Image>();
            head.textID = Child(head.transform, "ID").AddComponent<Text>();
        }

        GameObject supplyPanel = Prefab("SupplyPanel");
        // The panel is made inactive before its script is added. Under Unity's rules, Awake of a
        // component on an inactive object waits until the object is activated, so every field set
        // below is in place first.
        supplyPanel.SetActive(false);
        SupplyWidget supply = supplyPanel.AddComponent<SupplyWidget>();
        supply.redColor = new Color(1f, 0f, 0f, 1f);
        supply.greenColor = new Color(0f, 1f, 0f, 1f);
        // The same values as Unity's Color.yellow.
        supply.yellowColor = new Color(1f, 0.92f, 0.016f, 1f);
        SupplyMiddle middle = Child(supplyPanel.transform, "Middle").AddComponent<SupplyMiddle>();
        middle.middle_leftBulletsLabel = Child(middle.transform, "Bullets").AddComponent<UILabel>();
        middle.middle_supplyStateLabel = Child(middle.transform, "State").AddComponent<UILabel>();
        middle.middle_messageFrame = Child(middle.transform, "Frame").AddComponent<UISprite>();
        middle.middle_messgeLabel = Child(middle.transform, "Message").AddComponent<UILabel>();
        supply.middleWidget = middle;
        // The left and right items are built alike and differ only in itemstate.
        supply.leftUI = SupplyItem(supplyPanel.transform, "Left", SupplyUIItem.ItemState.left);
        supply.rightUI = SupplyItem(supplyPanel.transform, "Right", SupplyUIItem.ItemState.right);
    }

    /// <summary>
    /// Builds one side of the supply panel: four sprites and four buttons as children of an object
    /// with the given name, and state tells the item which side it is.
    /// </summary>
    private static SupplyUIItem SupplyItem(Transform parent, string name, SupplyUIItem.ItemState state)
    {
        SupplyUIItem item = Child(parent, name).AddComponent<SupplyUIItem>();
        item.itemstate = state;
        item.sp_robot = Child(item.transform, "Robot").AddComponent<UISprite>();
        item.sp_compel = Child(item.transform, "Compel").AddComponent<UISprite>();
        item.sp_occupy = Child(item.transform, "Occupy").AddComponent<UISprite>();
        item.sp_colorBar = Child(item.transform, "Lamp").AddComponent<UISprite>();
        item.btn_compel = Button(item.transform, "CompelButton", "强制加弹");
        item.btn_add50 = Button(item.transform, "Add50", "50");
        item.btn_add100 = Button(item.transform, "Add100", "100");
        item.btn_add200 = Button(item.transform, "Add200", "200");
        return item;
    }

    /// <summary>
    /// Builds a button that Click can press. It has a BoxCollider, which Click checks, and a Label
    /// child holding the text; UIButton is added last and returned.
    /// </summary>
    private static UIButton Button(Transform parent, string name, string text)
    {
        GameObject go = Child(parent, name);
        go.AddComponent<UISprite>();
        go.AddComponent<BoxCollider>();
        Child(go.transform, "Label").AddComponent<UILabel>().text = text;
        return go.AddComponent<UIButton>();
    }

    private static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays set to false, the child keeps its local position, rotation and
        // scale as created instead of having them recomputed against the parent.
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Prefabs are roots with no parent, and the name is both the object's name and its key in
    /// Resources.
    /// </summary>
    private static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        Resources.Add(name, go);
        return go;
    }
}
