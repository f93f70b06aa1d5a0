using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Plays a short intro that shows the current enemy model before play begins. Start hides the
/// controller buttons and the wins HUD, then starts a coroutine. After 0.1 seconds the coroutine
/// spawns the enemy prefab under PlayerPosition with a shared animator controller and plays its
/// entry animation. Five seconds later StartGame removes the model, brings the hidden UI back and
/// destroys this menu.
/// </summary>
public class MiniWarmUpMenuListener : MonoBehaviour
{
    public GameObject Player;
    public GameObject PlayerPosition;
    public GameObject ParticlePosition;
    public GameObject ParticleEffect;
    #region Singleton MiniWarmUpMenuListener
    private Camera mainCamera;
    private GameObject totalNOofWins;
    public static MiniWarmUpMenuListener Share;
    #endregion
    // Use this for initialization
    void Awake()
    {

    }
    void Start()
    {
        // FindGameObjectWithTag returns only active objects, so the controller buttons are kept in
        // GameConstants.CFButtons and the wins HUD in totalNOofWins; StartGame can still reach them
        // after they are hidden here.
        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {
            GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
            GameConstants.CFButtons.SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("totalNOofWins") != null)
        {
            totalNOofWins = GameObject.FindGameObjectWithTag("totalNOofWins");
            totalNOofWins.SetActive(false);
        }
        StartCoroutine(Delay());

    }
    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.1f);
        // The prefab path is built from enemyIndex, so index 3 loads "Players/3".
        Player = Instantiate(Resources.Load("Players/" + UFEBridgeScript.instance.enemyIndex)) as GameObject;
        Player.transform.parent = PlayerPosition.transform;
        Player.transform.localPosition = new Vector3(0, -9.2f, 0);

        Player.transform.localRotation = Quaternion.Euler(0, 70, 0);
        Animator Anim = Player.GetComponent<Animator>();
        // Every enemy gets the same controller, so its "Entry" state has to exist for Play to
        // work.
        Anim.runtimeAnimatorController = (Resources.Load("Players/Karatte") as RuntimeAnimatorController);
        Anim.Play("Entry");
        // Invoke finds the method by its string name, so renaming StartGame would break this call.
        Invoke("StartGame", 5f);
    }
    private void StartGame()
    {
        Destroy(Player);

        if (GameConstants.CFButtons != null)
        {
            GameConstants.CFButtons.SetActive(true);
        }
        if (totalNOofWins != null)
        {
            totalNOofWins.SetActive(true);
        }
        // Destroying the root ends the intro and removes this listener along with it.
        Destroy(transform.root.gameObject);
    }
}
