/*
 * Sets the two fighters in UFE's config and shows their models: player 1 is the saved current
 * character, and player 2 is picked by enemyIndex, which the up and down calls step around the
 * character list. Each model is a copy of the Players/<index> resource tagged Player1 or Player2,
 * and the enemy's old model is destroyed by its tag before the new one is made. Awake keeps the
 * main camera's starting pose for setCameraToInitialPosition, and the static state records the
 * screen, set to FIGHT right before UFE.StartFight.
 */
using UnityEngine;
/// <summary>
/// Joins the menus to UFE: the fighters chosen and shown, the enemy choice and the screens that
/// follow the versus menu.
/// </summary>
public class UFEBridgeScript : MonoBehaviour {

    public enum MenuState { VERSUS_MENU, KNOCKOUT_MENU, FIGHT }

    public static UFEBridgeScript instance;
    public static MenuState state;

    public int enemyIndex = 1;
    public string enemyName;
    public GameObject HeaderMenu;

    private Vector3 cameraPosition;
    private Quaternion cameraRotation;

    void Awake()
    {
        instance = this;
        Transform mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        cameraPosition = mainCamera.position;
        cameraRotation = mainCamera.localRotation;
    }
    public void setCameraToInitialPosition()
    {
        Transform mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        mainCamera.position = cameraPosition;
        mainCamera.localRotation = cameraRotation;
    }
    public void selectMyPlayer()
    {
        UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
        showModel(GameConstants.getCurrentPlayer(), "Player1");
    }
    public void InstantiateEnemy()
    {
        selectEnemy();
        enemyName = UFE.config.player2Character.characterName;
        showModel(enemyIndex, "Player2");
    }
    public void enemyChangeIndexUp()
    {
        changeEnemy(1);
    }
    public void enemyChangeIndexDown()
    {
        // Stepping by Length - 1 is one step back under the modulo: with 34 characters, index 0
        // becomes (0 + 33) % 34 = 33 and index 5 becomes 4, where adding -1 would give -1 at index
        // 0.
        changeEnemy(UFE.config.characters.Length - 1);
    }
    // The index wraps over the characters, and the enemy shown is replaced.
    void changeEnemy(int step)
    {
        enemyIndex = (enemyIndex + step) % UFE.config.characters.Length;
        Destroy(GameObject.FindGameObjectWithTag("Player2"));
        InstantiateEnemy();
    }
    public void selectEnemy()
    {
        UFE.config.player2Character = UFE.config.characters[enemyIndex];
    }
    public void fightMenuCalled()
    {
        state = MenuState.FIGHT;
        UFE.StartFight();
    }
    public void GoToKnockoutModeScreen()
    {
        state = MenuState.KNOCKOUT_MENU;
        Instantiate(Resources.Load("SubMenus/KnockoutMenu"));
    }
    void showModel(int index, string tag)
    {
        GameObject model = Instantiate(Resources.Load("Players/" + index)) as GameObject;
        model.tag = tag;
    }
}
