/*
 * Instantiates prefabs loaded by name from Resources and parents each one under the given
 * transform, or under the scene object named MainCanvas when no transform is given. Four panel
 * creators are static and the rest are reached through Instance. CreateBaseHP makes the red and
 * blue base bars and returns neither of them.
 */
using UnityEngine;

/// <summary>
/// Creates the widgets of the battle screen from their prefabs, under the main canvas or the layer given.
/// </summary>
public class UIWidgetFactory
{
    public static readonly UIWidgetFactory Instance = new UIWidgetFactory();

    private static GameObject Create(string prefab, Transform parent = null)
    {
        if (parent == null)
        {
            // With no parent given, an active object named MainCanvas must be in the scene, or
            // reading its transform throws.
            parent = GameObject.Find("MainCanvas").transform;
        }
        // Passing false keeps the prefab's local position, rotation and scale under the new
        // parent, instead of its world placement.
        return Object.Instantiate(Resources.Load<GameObject>(prefab), parent, false);
    }

    public static GameObject CreateTabPanel() { return Create("TabPanel"); }
    public static GameObject CreateHelpPanel() { return Create("HelpPanel"); }
    public static GameObject CreateSuppyPanel() { return Create("SupplyPanel"); }
    public static GameObject CreateSetModulePanel() { return Create("ModulePanel"); }

    public GameObject CreateOverHeatMask(Transform parent) { return Create("OverHeatMask", parent); }
    public GameObject CreatHitHint(Transform parent) { return Create("HitHint", parent); }
    public GameObject CreateTopWidget() { return Create("TopWidget"); }
    public GameObject CreatMap() { return Create("Map"); }
    public GameObject CreatMessageWidget() { return Create("MessageWidget"); }
    public GameObject CreatBuffWidget() { return Create("BuffWidget"); }
    public GameObject CreatOverLimitWidget() { return Create("OverLimitWidget"); }
    public GameObject CreatHpWidget() { return Create("HpWidget"); }
    public GameObject CreatAirplaneWidget() { return Create("AirplaneWidget"); }
    public GameObject CreatDeathWidget() { return Create("DeathWidget"); }
    public GameObject CreatShootWidget() { return Create("ShootWidget"); }
    public GameObject CreateIdentifierWidget() { return Create("IdentifierWidget"); }
    public GameObject CreateStatusLight() { return Create("StatusLight"); }
    /// <summary>
    /// ResultSequence creates this panel and destroys it on Release.
    /// </summary>
    public GameObject CreateResultPanel() { return Create("ResultPanel"); }

    public void CreateBaseHP()
    {
        Create("RedBaseHP");
        Create("BlueBaseHP");
    }
}
