// Stand-in for NGUI's UIButton (the NGUI plug-in is not to be had here). A click, the host's part as NGUI's
// camera does, runs onClick only while the button's collider is enabled.
using System.Collections.Generic;

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}
