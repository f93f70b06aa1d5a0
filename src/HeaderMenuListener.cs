/*
 * The header's coin label: the newest instance awakened becomes Share, and updateCoins shows the
 * saved coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour {

    public Text UnlockedCombo;
    public Text Coins;

    public static HeaderMenuListener Share;

    void Awake()
    {
        Share = this;
    }
    public void updateCoins()
    {
        Coins.text = GameConstants.getCoins().ToString();
    }
}
