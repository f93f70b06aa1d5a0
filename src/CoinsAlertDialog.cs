using UnityEngine;
/// <summary>
/// The dialog opened when coins fall short; its caller sets requiredCoins to the shortfall.
/// </summary>
public class CoinsAlertDialog : MonoBehaviour {

    public static int requiredCoins = 0;
}
