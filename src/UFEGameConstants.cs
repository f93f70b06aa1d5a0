using UnityEngine;

public static class UFEGameConstants {

    // The saved knockout match number, from 0.
    public static int getKnockoutMatchNumber()
    {
        return PlayerPrefs.GetInt("KnockoutMatchNumber", 0);
    }
}
