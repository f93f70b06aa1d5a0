using UnityEngine;

/// <summary>
/// Opens the Google Play details page for the package id held in androidURL.
/// </summary>
public class OpenUrlOnButtonClick : MonoBehaviour {
    public string appleId;
    public string androidURL;
    void OnClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id="+androidURL);
    }
}
