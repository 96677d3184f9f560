// Stand-in for NGUI's UILabel (the NGUI plug-in is not to be had here).
public class UILabel : UIWidget
{
    public string text = "";

    internal override string Describe()
    {
        return string.Format("label \"{0}\" {1}", text.Replace("\n", "\\n"), color);
    }
}
