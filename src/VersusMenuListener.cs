using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Builds the pre-fight versus screen. Awake picks the enemy index for the current game mode and,
/// on certain map levels, sets a boss enemy and a 60-second timer. It then spawns both fighters
/// through UFEBridgeScript, applies the player's saved health and stamina, colours the belt, and
/// fills four sliders. Coin purchases raise the player's life or gauge. Buttons also change the
/// enemy, go back by mode, or open the warm-up menu.
/// </summary>
public class VersusMenuListener : MonoBehaviour {

    public Text player1Name;
    public Text player2Name;
    public GameObject instruction;
    public Text instructionText;
    public CharacterInfoEditor.CharacterInfo myInfo;
    public Slider ownhealth;
    public Slider enemyHealth;
    public Slider ownGauge;
    public Slider enemyGauge;
    public GameObject arrow;
    public Color[] BeltColor;
    #region Singleton VersusMenuListener

    public static VersusMenuListener Share;
	
	#endregion
	
	// Use this for initialization
	void Start () {
        GameConstants.LostFlag = false;
        // The arrow is shown only when GameConstants.ArrowCheck is set.
        if (GameConstants.ArrowCheck)
        {
            arrow.SetActive(true);
        }
        else
        {
            arrow.SetActive(false);
        }

        // HeaderMenuListener.Share has to exist by Start, because the belt text is written into
        // its label.
        HeaderMenuListener.Share.UnlockedCombo.text = GameConstants.getBelt().ToString();

    }
    void Awake()
    {
        Share = this;
        // The timer is off by default, and only the listed map levels below turn it back on.
        UFE.config.roundOptions.hasTimer = false;
        player1Name.text = GameConstants.getTempPlayerName();
        UFEBridgeScript.instance.setCameraToInitialPosition();
        UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
        if (UFE.gameMode == GameMode.KnockoutMode)
        {
            UFEBridgeScript.instance.enemyIndex = UFEBridgeScript.instance.enemyIndex;
        }
        else if(UFE.gameMode == GameMode.MapMode)
        {
            // The modulo maps map levels onto 12 enemies. For example, level 13 gives index 1, and
            // level 12 gives 0, which is then moved to 5.
            UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo%12;
            Debug.Log(UFEBridgeScript.instance.enemyIndex + " ......F:OW  " + GameConstants.MapLevelNo);
            if(UFEBridgeScript.instance.enemyIndex==14)
            {
                UFEBridgeScript.instance.enemyIndex=30;
            }
          else  if(UFEBridgeScript.instance.enemyIndex==15)
            {
                UFEBridgeScript.instance.enemyIndex=31;
            }
           else if(UFEBridgeScript.instance.enemyIndex==16)
            {
                UFEBridgeScript.instance.enemyIndex=32;
            }
            else if(UFEBridgeScript.instance.enemyIndex==0)
            {
                UFEBridgeScript.instance.enemyIndex=5;
            }
            Debug.Log("Enemy Index:"+UFEBridgeScript.instance.enemyIndex);
        }
        else
        {
            UFEBridgeScript.instance.enemyIndex = 1;
        }
        // Boss levels override the modulo result. Levels 1, 3, 6, 10, 15, 18, 22 and 25 map to
        // enemies 26 through 33 in that order, each with a 60-second timer.
        if (UFE.gameMode == GameMode.MapMode)
        {
             if( GameConstants.MapLevelNo == 1)
                {
                UFE.config.roundOptions.hasTimer = true;
                UFEBridgeScript.instance.enemyIndex = 26;
                UFE.config.roundOptions.timer = 60;
            }
            if (GameConstants.MapLevelNo == 3)
            {
                UFEBridgeScript.instance.enemyIndex = 27;
                UFE.config.roundOptions.hasTimer = true;
                UFE.config.roundOptions.timer = 60;
            }
            if (GameConstants.MapLevelNo == 6)
            {
                UFEBridgeScript.instance.enemyIndex = 28;
                UFE.config.roundOptions.hasTimer = true;
                UFE.config.roundOptions.timer = 60;
            }
            if (GameConstants.MapLevelNo == 10)
            {
                UFEBridgeScript.instance.enemyIndex = 29;
                UFE.config.roundOptions.hasTimer = true;
                UFE.config.roundOptions.timer = 60;
            }
            if (GameConstants.MapLevelNo == 15)
            {
                UFEBridgeScript.instance.enemyIndex = 30;
                UFE.config.roundOptions.hasTimer = true;
                UFE.config.roundOptions.timer = 60;
            }
            if (GameConstants.MapLevelNo == 18)
            {
                UFEBridgeScript.instance.enemyIndex = 31;
                UFE.config.roundOptions.hasTimer = true;
                UFE.config.roundOptions.timer = 60;
            }
            if (GameConstants.MapLevelNo == 22)
            {
                UFEBridgeScript.instance.enemyIndex = 32;
                UFE.config.roundOptions.hasTimer = true;
                UFE.config.roundOptions.timer = 60;
            }
            if (GameConstants.MapLevelNo == 25)
            {
                UFEBridgeScript.instance.enemyIndex = 33;
                UFE.config.roundOptions.hasTimer = true;
                UFE.config.roundOptions.timer = 60;
            }

        }
        UFE.StopMusic();
        // Both characters are cleared before selection. The lines below read player1Character, so
        // selectMyPlayer must fill it in.
        UFE.config.player1Character = null;
        UFE.config.player2Character = null;
        UFEBridgeScript.instance.selectMyPlayer();
        UFEBridgeScript.instance.InstantiateEnemy();
        player2Name.text = UFEBridgeScript.instance.enemyName;
        // The saved per-fighter values replace the defaults for life and gauge.
        UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());
        UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina(GameConstants.getCurrentPlayer());
        Debug.Log("......................./ current player index "+(GameConstants.getCurrentPlayer()-13));
        // The belt colour is taken from GameConstants.BeltColor at index unlockCombo and then
        // saved as the current belt.
        GameObject.FindGameObjectWithTag("Belt").GetComponent<Renderer>().sharedMaterial.color = GameConstants.BeltColor[GameConstants.unlockCombo];
        GameConstants.setBelt(GameConstants.unlockCombo);
		// Only modes other than knockout and map overwrite the instruction text.
		switch(UFE.gameMode)
		{
               case GameMode.KnockoutMode:
                    break;
            case GameMode.MapMode:
                break;
            default:
                instructionText.text="VERSUS MENU";
			break;          
		}

        // addHealth and addPower refresh their sliders from myInfo after they change
        // player1Character.
        myInfo = UFE.config.player1Character;
        UFE.config.player1Character = myInfo;
        // The sliders scale against fixed maximums of 5000 life and 2000 gauge. For example, 2500
        // life fills the bar to 0.5.
        ownhealth.value = myInfo.lifePoints / 5000f;
        ownGauge.value = myInfo.maxGaugePoints / 2000f;
        if (UFE.gameMode == GameMode.MapMode)
        {
            // On a map level, enemy life is 1000 plus 120 per level, so level 10 gives 2200 and a
            // slider value of 0.44.
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + (120 * (GameConstants.MapLevelNo));
           
        }
        else if(UFE.gameMode==GameMode.KnockoutMode)
        {
            // In knockout mode each match adds 300, so match number 0 gives 1300 life.
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + (300 * (UFEGameConstants.getKnockoutMatchNumber()+1));
           
        }
        enemyHealth.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints / 5000f;
        enemyGauge.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints / 2000f;
    }
	/// <summary>
	/// What happens next depends on the mode: versus removes both fighters, knockout returns to the
	/// knockout screen, and map reopens the cards menu. In every case this menu's root is destroyed
	/// at the end.
	/// </summary>
	public void backButtonClicked()
	{
        Debug.Log("/////////////////////backButtonClicked");
        if (UFE.gameMode == GameMode.VersusMode)
        {
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        else if (UFE.gameMode == GameMode.KnockoutMode)
        {
            UFEBridgeScript.instance.GoToKnockoutModeScreen();
            Destroy(transform.root.gameObject);
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            Instantiate(Resources.Load("SubMenus/CardsMenu"));
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }

        Destroy(transform.root.gameObject);
    }
    
	public void nextMatchButtonClicked()
	{
            // Moves on to the warm-up intro, which later starts the fight.
            Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
        Destroy(transform.root.gameObject);
        
	}

    public void changeEnemyIndexUp() {
        // UFEBridgeScript handles the index change, and only the name label is refreshed here.
        UFEBridgeScript.instance.enemyChangeIndexUp();
		player2Name.text=UFEBridgeScript.instance.enemyName;
		
	}
    public void changeEnemyIndexDown() {
        UFEBridgeScript.instance.enemyChangeIndexDown();
		player2Name.text=UFEBridgeScript.instance.enemyName;
		
	}
	void randomEnemyCountry(){
		int index=Random.Range(1,ControllerScript.getArrayOfTeams().Length);
	}
    /// <summary>
    /// Spends 50 coins on 100 extra life, and only while the slider is below full. The new value is
    /// saved for the current fighter, the coins are deducted, and the header total is refreshed.
    /// </summary>
    public void addHealth()
    {
        if (ownhealth.value < 1)
        {

            // The cap is checked before the increase, so life at 4950 can still go up to 5050.
            if (GameConstants.getCoins() >= 50 && UFE.config.player1Character.lifePoints < 5000)
            {
                UFE.config.player1Character.lifePoints += 100;
                GameConstants.setHealth(GameConstants.getCurrentPlayer(), UFE.config.player1Character.lifePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 50);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                ownhealth.value = myInfo.lifePoints / 5000f;

            }
            else
            {
                // The rewarded-video id is set before the coins dialog opens, so any reward it
                // gives applies to health.
                AdConstants.unityRewardedVideoID = "rewarded_increasehealth ";
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                // requiredCoins is the shortfall, so a player with 30 coins is told 20 more are
                // needed.
                CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins();
            }
        }
    }
    /// <summary>
    /// Works like addHealth, but 100 coins buys 20 gauge points, up to the 2000 cap.
    /// </summary>
    public void addPower()
    {
        if (ownGauge.value < 1)
        {

            if (GameConstants.getCoins() >= 100 && UFE.config.player1Character.maxGaugePoints < 2000)
            {
                UFE.config.player1Character.maxGaugePoints += 20;
                GameConstants.setStamina(GameConstants.getCurrentPlayer(), UFE.config.player1Character.maxGaugePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 100);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                ownGauge.value = myInfo.maxGaugePoints / 2000f;

            }
            else
            {
                AdConstants.unityRewardedVideoID = "rewarded_increasepower";
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins();
            }
        }
    }
}
