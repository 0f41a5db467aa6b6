// Stand-in for the game's full-screen ad (an ad service, not rebuilt): it shows no ad and only
// counts how often one was asked for.
public static class MyAdvertisement
{
    public static int fullNormalRequests { get; internal set; }

    public static void ShowFullNormal()
    {
        fullNormalRequests++;
    }
}
