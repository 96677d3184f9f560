// Stand-in for NGUI's UIWidget (the NGUI plug-in is not to be had here).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}
