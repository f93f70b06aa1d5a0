/*
 * Shows a modal alert whose text and close-button visibility come from static fields that must be
 * set before the dialog is instantiated. Awake reads them, removes the close button when it is
 * disabled, and bounces the body in even while the game is paused. The confirm button fires the
 * static event and then destroys the whole dialog root.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour {

    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static string descriptionText = null;
    public static string coinText = null;
    public static bool enableCloseButton = false;

    public Text descriptionLabel;
    public GameObject closeButton;
    public GameObject alertBoxBody;

    public static bool shouldShowCoinWidget = false;

    // Use this for initialization
	void Awake () {

	    // The static flags outlive each dialog, so every later alert reuses them unless the caller
	    // resets them first.
	    if(enableCloseButton == false)
        {
            Destroy(closeButton);
        }

        descriptionLabel.text = descriptionText;
        

        // Animate AlertBox Body
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x",0,
                                                    "y", 0,
                                                    "z", 0,
                                                    "Time",0.6f,
                                                    "ignoretimescale",true,
                                                    "EaseType","easeOutBounce"));
    }

    public void closeButtonClicked()
    {
        // Clearing the static event drops every subscriber, so handlers registered for this dialog
        // do not fire from a later one.
        AlertDialogConfirmButtonClicked = null;
        GameObject.Destroy(transform.root.gameObject);
    }

    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        if(AlertDialogConfirmButtonClicked!= null)
        {
            AlertDialogConfirmButtonClicked();
        }
        GameObject.Destroy(transform.root.gameObject);
    }
}
