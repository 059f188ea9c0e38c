// Stand-in for the phone's share plug-in: prints what the phone would share.
public static class SocialNetworks
{
    public static void ShareURL(string text, string url)
    {
        UnityEngine.Engine.Print("share " + text + " " + url);
    }
}
