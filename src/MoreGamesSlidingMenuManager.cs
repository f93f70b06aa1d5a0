using UnityEngine;
/// <summary>
/// Runs a side menu that slides in and out of view. Opening it pauses the game and, in the
/// Football_Match scene, hides the mobile joystick. Closing it resumes play and shows the joystick
/// again. Every tween ignores the time scale, so the animations still run while the game is paused.
/// The Facebook and rate buttons appear, with a pop-in, only after the open slide has finished.
/// </summary>
public class MoreGamesSlidingMenuManager : MonoBehaviour {

    public GameObject slidingBackground;
    public GameObject transparentBackgroudImage;
    public GameObject facebookButton;
    public GameObject rateUsButton;

    private bool isMenuOpen = false;

    private GameObject joystick;
    void Awake()
    {
        Debug.Log("--->>> " + Application.loadedLevelName);
        // The joystick is looked up only in this scene, and every later use of it is guarded by
        // the same scene-name check.
        if (Application.loadedLevelName.Equals("Football_Match"))
        { 
            joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
        }
        facebookButton.SetActive(false);
        rateUsButton.SetActive(false);
        // Closing on wake also sets Time.timeScale to 1, so a game that was left paused resumes
        // when this menu loads.
        closeSlidingMenu(true);
    }

    // Use this for initialization
    void Start () 
    {            
    }
    public void knobArrowButtonClicked()
    {
        if(isMenuOpen)
        {
            closeSlidingMenu(true);
        }
        else
        {
            openSlidingMenu(true);
        }
    }
    public void facebookButtonClicked()
    {
    }
    public void rateusButtonClicked()
    {
        // Marks the app as rated before opening its Google Play store listing.
        ControllerScript.hasUserRatedApp();
        Application.OpenURL("https://play.google.com/store/apps/details?id="  
		                     + "com.cyvetor.play.real.basketball.games.league");

    }
    void openSlidingMenu(bool animated)
    {
        // Time is frozen here, so the tween must set "ignoretimescale" or it would never move.
        Time.timeScale = 0;
        isMenuOpen = true;
        transparentBackgroudImage.SetActive(true);
        float _time = 0.70f;
        if(!animated) 
        {
            _time = 0.0f;
        }
        // The slide moves to local x 28.18. Its oncomplete callback calls displayOtherButtons on
        // this GameObject, so the extra buttons show only once the slide ends.
        iTween.MoveTo(slidingBackground, iTween.Hash("x",28.18f,
		                                             "y",0,
		                                             "z",0,
		                                             "Time", _time,
		                                             "isLocal",true,
		                                             "EaseType","easeOutBounce",
		                                             "oncomplete","displayOtherButtons",
		                                             "oncompletetarget",gameObject,"ignoretimescale",true));
        if (Application.loadedLevelName.Equals("Football_Match"))
        { 
            joystick.SetActive(false);
        }
    }
    void closeSlidingMenu(bool animated)
    {
        Time.timeScale = 1;
        isMenuOpen = false;
        transparentBackgroudImage.SetActive(false);
        // The extra buttons are hidden at once, before the slide back starts, so they never trail
        // the panel.
        facebookButton.SetActive(false);
        rateUsButton.SetActive(false);
        float _time = 0.70f;
        if(!animated)
        {
            _time = 0.0f;
        }
        // Passing false gives a duration of 0, which snaps the panel straight to local x -334.9.
        iTween.MoveTo(slidingBackground, iTween.Hash("x",-334.9f,
		                                             "y",0,
		                                             "z",0,
		                                             "Time", _time,
		                                             "isLocal",true,
		                                             "EaseType","easeOutBounce",
		                                             "ignoretimescale",true));
        if (Application.loadedLevelName.Equals("Football_Match"))
        { 
            joystick.SetActive(true);
        }
    }
    void displayOtherButtons()
    {
        facebookButton.SetActive(true);
        rateUsButton.SetActive(true);
        // ScaleFrom grows each button from zero up to its current scale over 0.6 seconds.
        iTween.ScaleFrom(facebookButton, iTween.Hash("x",0,
		                                             "y",0,
		                                             "z",0,
		                                             "Time", 0.6f,
		                                             "isLocal",true,"ignoretimescale",true));
        iTween.ScaleFrom(rateUsButton, iTween.Hash("x",0,
		                                           "y",0,
		                                           "z",0,
		                                           "Time", 0.6f,
		                                           "isLocal",true,"ignoretimescale",true));
    }
    /// <summary>
    /// Turns the joystick back on in case the menu is destroyed while it is open.
    /// </summary>
    void OnDestroy()
    {
        if (Application.loadedLevelName.Equals("Football_Match"))
        { 
            joystick.SetActive(true);
        }
    }
}
