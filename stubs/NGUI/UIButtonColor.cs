// Stand-in for NGUI's UIButtonColor (the NGUI plug-in is not to be had here).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public State state;

    internal override string Describe()
    {
        return "button " + state;
    }
}
