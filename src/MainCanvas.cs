using UnityEngine;

/// <summary>
/// The root of the client's UI.
/// </summary>
public class MainCanvas : MonoBehaviour
{
    /// <summary>
    /// The game master's view of the ground; null while none is open.
    /// </summary>
    public GameObject gmGroundEntity;
}
