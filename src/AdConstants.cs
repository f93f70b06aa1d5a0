/// <summary>
/// Static settings shared by the ad code: the States value and two options.
/// </summary>
public static class AdConstants {

    public enum States { OnMenu, OnPlaying }

    public static States currentState = States.OnMenu;
    public static string unityRewardedVideoID = "";
    public static int shouldBannerShowInMatch = 0;
}
