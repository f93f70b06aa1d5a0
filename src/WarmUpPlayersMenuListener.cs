using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Plays the cutscene between the versus screen and the fight. Awake removes any existing stage.
/// The Start coroutine loads one of five random stages, places both fighters facing each other and
/// plays their warm-up animations. It then runs a camera sequence chosen by stage number, using the
/// check flags that Update reads to move the cameras. When the sequence ends, player 1 plays a
/// second animation, player 2 follows one second later, and two seconds after that StartGame
/// switches the ad state, opens the fight or story mode and destroys the cutscene objects.
/// </summary>
public class WarmUpPlayersMenuListener : MonoBehaviour {

    public GameObject player1;
    public GameObject player2;
    public GameObject playerStage;
    public Text player1Name;
    public Text player2Name;
 

    public GameObject CameraEndPoint;
    public GameObject CameraStartPoint;

    public GameObject Centerpoint;
    public GameObject CameraPoint1;
    public GameObject CameraPoint2;

    public float speed = 10f;


    /// <summary>
    /// While a check flag is true, Update moves a camera each frame. check1 moves warmupCamera2,
    /// check2 moves warmupCamera fast and check3 moves it slowly.
    /// </summary>
    public bool check1 = false;
    public bool check2 = false;
    public bool check3 = false;
    private Camera mainCamera;
    public Camera warmupCamera;
    public Camera warmupCamera2;
    #region Singleton WarmUpPlayersMenuListener

    public static WarmUpPlayersMenuListener Share;
	
	#endregion
	
	void Awake()
    {
        Share = this;

        // Removing the tagged stage leaves the randomly loaded Stage prefab as the only one in the
        // scene.
        GameObject stage = GameObject.FindGameObjectWithTag("Stage");
        if (stage != null)
            Destroy(stage);
    }
	// Use this for initialization
	IEnumerator Start () 
    {
        UFE.PlayMusic();
		player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        UFEBridgeScript.instance.HeaderMenu.SetActive(false);

        // The integer Range(1,6) yields 1 to 5, and each of those values falls into exactly one
        // camera branch below.
        int rand = UnityEngine.Random.Range(1, 6);

        playerStage = Instantiate(Resources.Load("Patch/Stage"+rand)) as GameObject;
        player1.transform.localScale = Vector3.one * 6.0f;
        // Both fighters sit 13 units either side of the centre and are rotated by plus or minus 90
        // degrees so they face each other.
        player1.transform.localPosition = new Vector3(-13.0f, 0.12f, 0.54f);
        player1.transform.localRotation = Quaternion.Euler(0, 90, 0);

       

        player2.transform.localScale = Vector3.one * 6.0f;
        player2.transform.localPosition = new Vector3(13.0f, 0.12f, 0.54f);
        player2.transform.localRotation = Quaternion.Euler(0, -90, 0);

        player1Name.text = GameConstants.getTempPlayerName();
        Animator animator = player1.GetComponent<Animator>();
        // Play needs an Animator to act on, so one is added when the fighter has none.
        if (animator == null)
            animator = player1.AddComponent<Animator>();
        animator.Play("warmupAnimKarrate");

        Animator animator2 = player2.GetComponent<Animator>();
        if (animator2 == null)
            animator2 = player2.AddComponent<Animator>();
        animator2.Play("warmupAnimKarrate");
        warmupCamera.gameObject.SetActive(false);
        warmupCamera2.gameObject.SetActive(false);
        // Stages 1 and 2 run the long sequence. The second camera flies for 10 seconds, the first
        // camera creeps forward for 5, then it jumps to CameraPoint1 facing the centre and moves
        // fast for 3, then it holds for 1. That comes to 19 seconds.
        if (rand == 1 || rand == 2)
        {
            warmupCamera2.gameObject.SetActive(true);
            warmupCamera2.transform.localRotation = Quaternion.Euler(-19.63f, -35.03f, 0f);
            warmupCamera2.fieldOfView = 45;
            warmupCamera2.transform.position = CameraStartPoint.transform.position;

            check1 = true;
            yield return new WaitForSeconds(10f);
            check1 = false;
            warmupCamera2.gameObject.SetActive(false);
            warmupCamera.gameObject.SetActive(true);
            check3 = true;
            yield return new WaitForSeconds(5);
            check3 = false;
            warmupCamera.transform.position = CameraPoint1.transform.position;
            warmupCamera.transform.LookAt(Centerpoint.transform);
            check2 = true;
            yield return new WaitForSeconds(3);
            check2 = false;
            yield return new WaitForSeconds(1f);
            

        }
        // Stages 3 to 5 place the first camera at CameraPoint2 facing the centre and move it
        // quickly forward for 2 seconds.
        if (rand == 3 || rand == 4 || rand == 5)
        {
            warmupCamera.gameObject.SetActive(true);
            warmupCamera.transform.position = CameraPoint2.transform.position;
            warmupCamera.transform.LookAt(Centerpoint.transform);

            check2 = true;
            yield return new WaitForSeconds(2);
            check2 = false;
          
        }

        Animator animator1 = player1.GetComponent<Animator>();
        if (animator1 == null)
            animator1 = player1.AddComponent<Animator>();
        animator1.Play("warmupAnimKarrate1");

        // Player 2's turn is delayed by one second so the two animations start one after the
        // other.
        Invoke("WarmupPlayer2", 1f); 


    }
    void WarmupPlayer2() {

        player2Name.text = UFEBridgeScript.instance.enemyName;
        Animator animator2 = player2.GetComponent<Animator>();
        if (animator2 == null)
            animator2 = player2.AddComponent<Animator>();
        animator2.Play("warmupAnimKarrate1");
        Invoke("StartGame",2f);
       
    }
    void Update()
    {
        if (check1)
        {
            float step = speed * Time.deltaTime;
            // The step is multiplied by 10, so the default speed of 10 moves the camera 100 units
            // a second toward the end point. MoveTowards never overshoots that point.
            warmupCamera2.transform.position = Vector3.MoveTowards(warmupCamera2.transform.position, CameraEndPoint.transform.position, step * 10);
        }
        if (check2)
        {
            // Translate moves along the camera's own forward axis, at 8 units a second here and at
            // 3 under check3.
            warmupCamera.transform.Translate(Vector3.forward * Time.deltaTime * 8f);

        }
        if (check3)
        {
            warmupCamera.transform.Translate(Vector3.forward * Time.deltaTime * 3f);
       
        }
    }
        IEnumerator Delay()
    {
        
        yield return new WaitForSeconds(5f);
       
        
    }
    public void StartGame()
    {
        // The banner is hidden only when shouldBannerShowInMatch equals 1 and an object tagged UI
        // exists.
        if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI") != null) {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
        }
        
        GameObject AdsObject = GameObject.FindGameObjectWithTag("UI");
        if (AdsObject != null)
        {
            // currentState is set before ChangeState, so the ad controller switches to its in-play
            // state.
            AdConstants.currentState = AdConstants.States.OnPlaying;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        // Story mode starts its opening screen instead of selecting an enemy and opening the fight
        // menu.
        if (UFE.gameMode != GameMode.StoryMode)
        {
            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();
        }
        else
        {
            UFE.StartStoryModeOpeningScreen();
        }
        // The main camera's near clip plane is set to 1 before the cutscene objects are destroyed.
        mainCamera.nearClipPlane = 1;
        Destroy(transform.root.gameObject);
        Destroy(player1);
        Destroy(player2);
    }

    /// <summary>
    /// Searches depth-first and returns the first transform whose name matches. It checks the node
    /// itself before its children, takes children in index order, and returns null when nothing
    /// matches.
    /// </summary>
    Transform SearchHierarchyForBone(Transform current, string name)
    {


        if (current.name == name) return current;

        for (int i = 0; i < current.childCount; ++i)
        {
            Transform found = SearchHierarchyForBone(current.GetChild(i), name);
            if (found != null) return found;
        }

        return null;
    }
}
