// Stand-in for NGUI's UISprite (the NGUI plug-in is not to be had here): a sprite is only its name.
public class UISprite : UIWidget
{
    public string spriteName;

    public void MakePixelPerfect()
    {
    }

    internal override string Describe()
    {
        return ("sprite " + spriteName).Trim();
    }
}
