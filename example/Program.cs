// The start. Unity cannot run here, so this does the engine's part and no more: it builds the
// scene that the scripts expect, opens the versus menu in map mode, buys health once, presses
// next match and runs the engine's frames until the fight has started.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        BuildScene();
        UFE.gameMode = GameMode.MapMode;
        GameConstants.MapLevelNo = 3;
        GameConstants.updateCoins(120);
        VersusMenuListener versus = Open<VersusMenuListener>("SubMenus/VersusMenu");
        Engine.Run(0.1f);
        versus.addHealth();
        versus.nextMatchButtonClicked();
        while (UFEBridgeScript.state != UFEBridgeScript.MenuState.FIGHT) Engine.Run(1);
    }

    public static T Open<T>(string path) where T : Component => (Object.Instantiate(Resources.Load(path)) as GameObject).GetComponent<T>();

    // Each object is built inactive and activated once its fields are set, as Unity's loading does.
    public static void BuildScene()
    {
        Application.LoadLevel("Main");
        Make<Camera>("Main Camera", "MainCamera").gameObject.SetActive(true);
        Make<AdController>("UI", "UI").gameObject.SetActive(true);

        HeaderMenuListener header = Make<HeaderMenuListener>("Header", "Header");
        header.UnlockedCombo = Make<Text>("UnlockedCombo", "Untagged", header);
        header.Coins = Make<Text>("Coins", "Untagged", header);
        header.gameObject.SetActive(true);

        UFEBridgeScript bridge = Make<UFEBridgeScript>("UFEBridge", "Untagged");
        bridge.HeaderMenu = header.gameObject;
        bridge.gameObject.SetActive(true);

        GameObject music = Make<AudioSource>("BackgroundMusic", "Untagged").gameObject;
        music.AddComponent<BackgroundMusicController>();
        music.SetActive(true);

        SoundEffectManager sounds = Make<SoundEffectManager>("SoundEffects", "Untagged");
        sounds.gameObject.AddComponent<AudioSource>();
        sounds.crowdSoundBG = Make<AudioSource>("CrowdSound", "Untagged", sounds);
        sounds.crowdCheeringVictory = Make<AudioSource>("CrowdCheering", "Untagged", sounds);
        sounds.heartBeatSound = Make<AudioSource>("HeartBeat", "Untagged", sounds);
        sounds.bellSoundClip = new AudioClip { name = "Bell" };
        sounds.deathSoundClip = new[] { new AudioClip { name = "Death1" }, new AudioClip { name = "Death2" } };
        sounds.gameObject.SetActive(true);
    }

    static T Make<T>(string name, string tag, Component parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.SetActive(parent != null);
        gameObject.transform.parent = parent?.transform;
        return gameObject.AddComponent<T>();
    }
}
