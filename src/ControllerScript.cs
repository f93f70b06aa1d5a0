using UnityEngine;

public static class ControllerScript {

    public static bool isTorunament = false;
    public static string team1 = "";
    public static int team2 = 0;

    // A saved setting, on by default.
    public static bool isSoundOn()
    {
        return PlayerPrefs.GetInt("Sound", 1) == 1;
    }
    // Records that the user went to rate the app.
    public static void hasUserRatedApp()
    {
        PlayerPrefs.SetInt("UserRatedApp", 1);
    }
    public static string[] getArrayOfTeams()
    {
        return new string[] { "Japan", "Korea", "China", "Brazil", "France", "Russia", "India", "Iran", "USA" };
    }
}
