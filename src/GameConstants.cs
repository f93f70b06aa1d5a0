using UnityEngine;
/// <summary>
/// The game's shared settings and the player's saved progress; what is saved is kept in PlayerPrefs.
/// </summary>
public static class GameConstants {

    public static GameObject CFButtons;
    public static bool LostFlag = false;
    public static bool ArrowCheck = false;
    public static int MapLevelNo = 1;
    public static int unlockCombo = 0;
    // White, yellow, orange, green, blue, brown and black belts, indexed by unlockCombo.
    public static Color[] BeltColor = { new Color(1, 1, 1), new Color(1, 0.92f, 0.016f), new Color(1, 0.5f, 0), new Color(0, 0.6f, 0),
                                        new Color(0, 0, 1), new Color(0.45f, 0.25f, 0.1f), new Color(0, 0, 0) };

    public static string getTempPlayerName()
    {
        return PlayerPrefs.GetString("TempPlayerName", "Player");
    }
    /// <summary>
    /// The character index of the player's fighter; the player's own characters start at 13.
    /// </summary>
    public static int getCurrentPlayer()
    {
        return PlayerPrefs.GetInt("CurrentPlayer", 13);
    }
    // Saved health and stamina default to the character's own values.
    public static int getHealth(int player)
    {
        return PlayerPrefs.GetInt("Health" + player, UFE.config.characters[player].lifePoints);
    }
    public static void setHealth(int player, int health)
    {
        PlayerPrefs.SetInt("Health" + player, health);
    }
    public static int getStamina(int player)
    {
        return PlayerPrefs.GetInt("Stamina" + player, UFE.config.characters[player].maxGaugePoints);
    }
    public static void setStamina(int player, int stamina)
    {
        PlayerPrefs.SetInt("Stamina" + player, stamina);
    }
    public static int getBelt()
    {
        return PlayerPrefs.GetInt("Belt", 0);
    }
    public static void setBelt(int belt)
    {
        PlayerPrefs.SetInt("Belt", belt);
    }
    public static int getCoins()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }
    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", coins);
    }
}
