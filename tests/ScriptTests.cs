/*
 * Runs the game's menu, sound and tournament scripts through whole scenes and checks what they do
 * to objects, static settings, saved preferences and printed output. Each test opens a menu prefab
 * by path with Program.Open. It then advances simulated time with Engine.Run so frames, tweens and
 * timed steps happen, and asserts on transforms, labels, sliders and the captured console text.
 * Much of the state lives in statics such as game mode, map level, enemy index, tournament flag
 * and coin dialog, so a test sets what it relies on before opening a menu and resets what the
 * constructor leaves alone. Destroyed objects are checked with == rather than Assert.Null, because
 * the engine's equality is what reports them as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the scene that the example builds, with sound on and the game running, and
// reads what the scripts and the stand-ins print.
public class ScriptTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test reads only the text printed since
    /// its own constructor ran.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public ScriptTests()
    {
        // Redirected before the scene is built so that anything printed while building is captured
        // too.
        Console.SetOut(output);
        // Several tests change the time scale, so it is put back to normal before the scene is
        // rebuilt.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Sound", 1);
        Program.BuildScene();
    }

    static bool Gone(string tag) => GameObject.FindGameObjectWithTag(tag) == null;

    /// <summary>
    /// Mode and level are static and are read while the menu opens, so they must be set before
    /// Program.Open; the short run lets the opening frames spawn the fighters that callers assert
    /// on.
    /// </summary>
    static VersusMenuListener OpenVersus(GameMode mode, int level = 13)
    {
        UFE.gameMode = mode;
        GameConstants.MapLevelNo = level;
        VersusMenuListener versus = Program.Open<VersusMenuListener>("SubMenus/VersusMenu");
        Engine.Run(0.1f);
        return versus;
    }

    [Fact]
    public void Alert_dialog_grows_in_real_time_and_fires_its_handlers_until_closed()
    {
        int fired = 0;
        AlertDialogManager.descriptionText = "Not enough coins";
        AlertDialogManager.enableCloseButton = false;
        // The handler is added to a static event, so it would outlive this test unless something
        // removes it.
        AlertDialogManager.AlertDialogConfirmButtonClicked += () => fired++;
        // With the time scale at zero, the growth checked below can only come from a clock that
        // ignores the time scale.
        Time.timeScale = 0;
        AlertDialogManager dialog = Program.Open<AlertDialogManager>("SubMenus/AlertDialog");
        Engine.Run(0.1f);
        Assert.Equal("Not enough coins", dialog.descriptionLabel.text);
        Assert.True(dialog.closeButton == null);
        // After 0.1 s the body is partway through growing, strictly between empty and full size.
        Assert.InRange(dialog.alertBoxBody.transform.localScale.x, 0.01f, 0.99f);
        // By 0.7 s in total the growth has finished exactly at full size.
        Engine.Run(0.6f);
        Assert.Equal(Vector3.one, dialog.alertBoxBody.transform.localScale);
        dialog.okButtonClicked();
        Engine.Run(0.1f);
        Assert.Equal(1, fired);
        // The confirm button both fires the handler once and destroys the dialog.
        Assert.True(dialog == null);

        AlertDialogManager.enableCloseButton = true;
        dialog = Program.Open<AlertDialogManager>("SubMenus/AlertDialog");
        Engine.Run(0.1f);
        Assert.False(dialog.closeButton == null);
        // Closing with the close button clears the confirm handler, so the confirm on a fresh
        // dialog below leaves the count at one.
        dialog.closeButtonClicked();
        Program.Open<AlertDialogManager>("SubMenus/AlertDialog").okButtonClicked();
        Assert.Equal(1, fired);
    }

    [Fact]
    public void Mini_warm_up_shows_the_enemy_then_brings_back_the_hud()
    {
        // The mini warm-up finds these by tag and hides them while the enemy is shown.
        GameObject buttons = new GameObject("Buttons") { tag = "GameController" };
        GameObject wins = new GameObject("Wins") { tag = "totalNOofWins" };
        UFEBridgeScript.instance.enemyIndex = 4;
        MiniWarmUpMenuListener mini = Program.Open<MiniWarmUpMenuListener>("SubMenus/MiniWarmUpMenu");
        Engine.Run(0.2f);
        Assert.False(buttons.activeSelf || wins.activeSelf);
        GameObject enemy = mini.Player;
        // The enemy index picks the character prefab, so index 4 spawns an object named
        // "4(Clone)".
        Assert.Equal("4(Clone)", enemy.name);
        Assert.Same(mini.PlayerPosition.transform, enemy.transform.parent);
        Assert.Equal(new Vector3(0, -9.2f, 0), enemy.transform.localPosition);
        Assert.Equal(Quaternion.Euler(0, 70, 0), enemy.transform.localRotation);
        Assert.Equal("Karatte", enemy.GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Contains("4(Clone): Animator plays Entry", output.ToString());
        // Five seconds is enough for the menu to finish, destroy itself and the enemy, and show
        // the tagged objects again.
        Engine.Run(5);
        Assert.True(enemy == null && mini == null);
        Assert.True(buttons.activeSelf && wins.activeSelf);
    }

    [Fact]
    public void More_games_menu_pauses_the_game_while_open()
    {
        // Set to a value other than 0 or 1 to show that opening the menu resets it to 1.
        Time.timeScale = 0.5f;
        MoreGamesSlidingMenuManager menu = Program.Open<MoreGamesSlidingMenuManager>("SubMenus/MoreGamesMenu");
        Assert.Equal(1, Time.timeScale);
        // Opening the sliding panel pauses the game, so the slide and button growth checked next
        // run while the time scale is zero.
        menu.knobArrowButtonClicked();
        Assert.Equal(0, Time.timeScale);
        Assert.True(menu.transparentBackgroudImage.activeSelf);
        Engine.Run(0.8f);
        // 28.18 is where the panel rests when open; -334.9 below is where it rests when closed.
        Assert.Equal(28.18f, menu.slidingBackground.transform.localPosition.x);
        Assert.True(menu.facebookButton.activeSelf && menu.rateUsButton.activeSelf);
        // The buttons are already visible but still growing 0.8 s after opening; 0.6 s later they
        // are at full size.
        Assert.True(menu.rateUsButton.transform.localScale.x < 1);
        Engine.Run(0.6f);
        Assert.Equal(Vector3.one, menu.rateUsButton.transform.localScale);
        // Closing resumes the game and hides the buttons and backdrop at once, before the panel
        // slides back.
        menu.knobArrowButtonClicked();
        Assert.Equal(1, Time.timeScale);
        Assert.False(menu.facebookButton.activeSelf || menu.rateUsButton.activeSelf || menu.transparentBackgroudImage.activeSelf);
        Engine.Run(0.8f);
        Assert.Equal(-334.9f, menu.slidingBackground.transform.localPosition.x);
        // Rating records UserRatedApp as 1 and prints the store page line.
        menu.rateusButtonClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("UserRatedApp", 0));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.cyvetor.play.real.basketball.games.league", output.ToString());
    }

    [Fact]
    public void More_games_menu_closed_mid_slide_keeps_its_buttons_hidden_and_hides_the_football_joystick_while_open()
    {
        // Loading this scene by name is what makes the menu look for the joystick to hide.
        Application.LoadLevel("Football_Match");
        GameObject joystick = new GameObject("Joystick") { tag = "MobileJoystick" };
        MoreGamesSlidingMenuManager menu = Program.Open<MoreGamesSlidingMenuManager>("SubMenus/MoreGamesMenu");
        menu.knobArrowButtonClicked();
        Assert.False(joystick.activeSelf);
        // Closing after 0.3 s stops the panel mid-slide, before its buttons would have appeared.
        Engine.Run(0.3f);
        menu.knobArrowButtonClicked();
        Assert.True(joystick.activeSelf);
        // A full second later the buttons are still hidden, so the show step of the opening slide
        // did not run after the close.
        Engine.Run(1);
        Assert.False(menu.facebookButton.activeSelf || menu.rateUsButton.activeSelf);
    }

    [Fact]
    public void Store_link_button_opens_the_store_page()
    {
        GameObject button = new GameObject("StoreButton");
        button.AddComponent<OpenUrlOnButtonClick>().androidURL = "com.example.karate";
        // Calls the OnClick method by name, as a UI button would; the page address is built from
        // androidURL.
        button.SendMessage("OnClick");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.karate", output.ToString());
    }

    [Fact]
    public void Sound_effects_replace_the_music_and_play_while_sound_is_on()
    {
        // One frame lets the scene's sound manager start up and register itself as the instance.
        Engine.Run(0.1f);
        SoundEffectManager sounds = SoundEffectManager.instance;
        GameObject second = new GameObject("Second");
        second.AddComponent<SoundEffectManager>();
        sounds.playBellSoundClip();
        sounds.playPlayerDeathSound();
        sounds.playCrowdCheeringVictory();
        sounds.playHeartBeatSound();
        sounds.stopHeartBeatSound();
        Engine.Run(0.1f);
        // A second manager destroys itself and leaves the first one as the instance.
        Assert.True(second == null);
        Assert.Same(sounds, SoundEffectManager.instance);
        // Only presence is checked, not order: the bell stops the music and starts the crowd,
        // death and victory start their own sources.
        foreach (string line in new[] { "BackgroundMusic: AudioSource stops", "CrowdSound: AudioSource plays", "SoundEffects: AudioSource plays once Bell",
                                        "CrowdCheering: AudioSource plays", "SoundEffects: AudioSource plays once Death", "HeartBeat: AudioSource plays", "HeartBeat: AudioSource stops" })
            Assert.Contains(line, output.ToString());
    }

    [Fact]
    public void Sound_off_silences_every_sound_call_but_the_ambience_and_heartbeat_still_stop()
    {
        // Set before the first frame, so the manager sees sound off from the start.
        PlayerPrefs.SetInt("Sound", 0);
        Engine.Run(0.1f);
        SoundEffectManager sounds = SoundEffectManager.instance;
        sounds.playBellSoundClip();
        sounds.playPlayerDeathSound();
        sounds.playCrowdCheeringVictory();
        sounds.playHeartBeatSound();
        sounds.stopHeartBeatSound();
        sounds.stopCrowdSoundBG();
        // Matches both "plays" and "plays once", so no source started in any form.
        Assert.DoesNotContain("AudioSource plays", output.ToString());
        Assert.Contains("HeartBeat: AudioSource stops", output.ToString());
        Assert.Contains("CrowdSound: AudioSource stops", output.ToString());
    }

    [Fact]
    public void Tournament_opponent_is_kept_across_scenes_and_never_team1()
    {
        // Made while no tournament runs, so this object should not outlive the level load below.
        ControllerScript.isTorunament = false;
        GameObject outside = new GameObject("Outside");
        outside.AddComponent<TorunametManagerScript>();
        ControllerScript.isTorunament = true;
        string[] teams = ControllerScript.getArrayOfTeams();
        // team1 is the name at index 4; the opponent picks below must never match it.
        ControllerScript.team1 = teams[4];
        GameObject first = new GameObject("Tournament");
        TorunametManagerScript tournament = first.AddComponent<TorunametManagerScript>();
        GameObject second = new GameObject("Second");
        // A duplicate made while the first one exists; it is destroyed rather than replacing the
        // instance.
        second.AddComponent<TorunametManagerScript>();
        Engine.Run(0.1f);
        Application.LoadLevel("Next");
        Assert.True(outside == null && second == null);
        Assert.False(first == null);
        Assert.Same(tournament, TorunametManagerScript.instance);
        // team2 is an index into the team array; the first pick was made when the manager started.
        HashSet<string> picked = new HashSet<string> { teams[ControllerScript.team2] };
        // Eight picks in all, none of which may be team1.
        for (int i = 0; i < 7; i++)
        {
            tournament.selectRandomTeamsForTournament();
            picked.Add(teams[ControllerScript.team2]);
        }
        Assert.DoesNotContain(teams[4], picked);
        // Static and not reset by the constructor, so it is cleared here for later tests.
        ControllerScript.isTorunament = false;
    }

    [Fact]
    public void Versus_menu_sets_up_the_map_match()
    {
        GameConstants.unlockCombo = 2;
        GameConstants.ArrowCheck = true;
        GameConstants.LostFlag = true;
        // Health out of 5000 and stamina out of 2000 give the 0.5 and 0.5 slider values checked
        // below.
        GameConstants.setHealth(13, 2500);
        GameConstants.setStamina(13, 1000);
        VersusMenuListener versus = OpenVersus(GameMode.MapMode, 13);
        Assert.Equal(1, UFEBridgeScript.instance.enemyIndex);
        Assert.False(UFE.config.roundOptions.hasTimer);
        Assert.Equal(GameConstants.getTempPlayerName(), versus.player1Name.text);
        Assert.Equal(UFE.config.characters[1].characterName, versus.player2Name.text);
        Assert.Equal("13(Clone)", GameObject.FindGameObjectWithTag("Player1").name);
        Assert.Equal("1(Clone)", GameObject.FindGameObjectWithTag("Player2").name);
        // The enemy at level 13 has 2560 health, so its slider reads 2560/5000 = 0.512.
        Assert.Equal(new[] { 0.5f, 0.5f, 2560 / 5000f }, new[] { versus.ownhealth.value, versus.ownGauge.value, versus.enemyHealth.value });
        GameObject belt = GameObject.FindGameObjectWithTag("Belt");
        Assert.Equal("Player1", belt.transform.root.gameObject.tag);
        // Both the belt's colour and the stored belt follow unlockCombo, which is 2 here.
        Assert.Equal(GameConstants.BeltColor[2], belt.GetComponent<Renderer>().sharedMaterial.color);
        Assert.Equal(2, GameConstants.getBelt());
        Assert.Equal("2", HeaderMenuListener.Share.UnlockedCombo.text);
        Assert.True(versus.arrow.activeSelf);
        // Opening the versus menu clears the lost flag.
        Assert.False(GameConstants.LostFlag);
    }

    [Fact]
    public void Map_levels_pick_their_enemy_and_only_boss_levels_have_a_timer()
    {
        // Level 10 faces enemy 29 with a 60 s round timer.
        OpenVersus(GameMode.MapMode, 10);
        Assert.Equal(29, UFEBridgeScript.instance.enemyIndex);
        Assert.True(UFE.config.roundOptions.hasTimer);
        Assert.Equal(60, UFE.config.roundOptions.timer);
        // Level 24 faces enemy 5, and the timer set by the previous open is switched off again.
        OpenVersus(GameMode.MapMode, 24);
        Assert.Equal(5, UFEBridgeScript.instance.enemyIndex);
        Assert.False(UFE.config.roundOptions.hasTimer);
    }

    [Fact]
    public void Knockout_keeps_its_enemy_with_life_by_match_and_other_modes_face_enemy_1()
    {
        // Knockout mode keeps the enemy already chosen instead of picking one.
        UFEBridgeScript.instance.enemyIndex = 7;
        PlayerPrefs.SetInt("KnockoutMatchNumber", 2);
        VersusMenuListener knockout = OpenVersus(GameMode.KnockoutMode);
        Assert.Equal(7, UFEBridgeScript.instance.enemyIndex);
        // In knockout match 2 the enemy has 1900 health, which reads 0.38 on the slider.
        Assert.Equal(1900 / 5000f, knockout.enemyHealth.value);
        Assert.Null(knockout.instructionText.text);
        // Versus mode resets the enemy to 1 and shows its instruction text.
        VersusMenuListener versus = OpenVersus(GameMode.VersusMode);
        Assert.Equal(1, UFEBridgeScript.instance.enemyIndex);
        Assert.Equal("VERSUS MENU", versus.instructionText.text);
    }

    /// <summary>
    /// Versus mode has no screen to check, so only the removal is asserted.
    /// </summary>
    [Theory]
    [InlineData(GameMode.VersusMode, null)]
    [InlineData(GameMode.KnockoutMode, "KnockoutMenu")]
    [InlineData(GameMode.MapMode, "CardsMenu")]
    public void Versus_back_removes_the_menu_and_fighters_and_opens_the_mode_screen(GameMode mode, string screen)
    {
        VersusMenuListener versus = OpenVersus(mode);
        versus.backButtonClicked();
        Engine.Run(0.1f);
        Assert.True(versus == null && Gone("Player1") && Gone("Player2"));
        if (screen != null) Assert.False(Gone(screen));
    }

    [Fact]
    public void Versus_next_match_opens_the_warm_up_and_keeps_the_fighters()
    {
        VersusMenuListener versus = OpenVersus(GameMode.MapMode);
        versus.nextMatchButtonClicked();
        Engine.Run(0.1f);
        Assert.True(versus == null);
        // The fighters survive leaving the versus menu so the warm-up can use them.
        Assert.False(Gone("WarmUpPlayersMenu") || Gone("Player1") || Gone("Player2"));
    }

    [Fact]
    public void Versus_enemy_choice_steps_and_wraps_over_the_characters()
    {
        VersusMenuListener versus = OpenVersus(GameMode.MapMode, 13);
        // Starting from enemy 1 at level 13, one step up gives 2.
        versus.changeEnemyIndexUp();
        Engine.Run(0.1f);
        Assert.Equal(UFE.config.characters[2].characterName, versus.player2Name.text);
        Assert.Equal("2(Clone)", GameObject.FindGameObjectWithTag("Player2").name);
        // Three steps down go 2 → 1 → 0 → 33, so going below zero wraps to 33; the name label
        // follows without a frame between.
        versus.changeEnemyIndexDown();
        versus.changeEnemyIndexDown();
        versus.changeEnemyIndexDown();
        Assert.Equal(33, UFEBridgeScript.instance.enemyIndex);
        Assert.Equal(UFE.config.characters[33].characterName, versus.player2Name.text);
    }

    [Fact]
    public void Versus_purchase_buys_life_with_coins_or_asks_for_the_shortfall()
    {
        GameConstants.setHealth(13, 1000);
        GameConstants.updateCoins(60);
        VersusMenuListener versus = OpenVersus(GameMode.MapMode);
        // 60 coins pay 50 for 100 health: coins 60 → 10 and health 1000 → 1100.
        versus.addHealth();
        Assert.Equal(1100, GameConstants.getHealth(13));
        Assert.Equal(1100 / 5000f, versus.ownhealth.value);
        Assert.Equal("10", HeaderMenuListener.Share.Coins.text);
        // With only 10 coins left, a second purchase opens the coin dialog asking for the 40
        // missing.
        versus.addHealth();
        Engine.Run(0.1f);
        Assert.False(Gone("CoinsAlertDialog"));
        Assert.Equal(40, CoinsAlertDialog.requiredCoins);
        Assert.Equal("rewarded_increasehealth ", AdConstants.unityRewardedVideoID);
        // A refused purchase takes no coins.
        Assert.Equal(10, GameConstants.getCoins());
    }

    [Fact]
    public void Versus_purchases_stop_at_a_full_slider()
    {
        // Both are just under full, so one more purchase of each is still allowed.
        GameConstants.setHealth(13, 4950);
        GameConstants.setStamina(13, 1980);
        GameConstants.updateCoins(250);
        VersusMenuListener versus = OpenVersus(GameMode.MapMode);
        versus.addHealth();
        versus.addPower();
        // Health overshoots to 5050 while stamina ends exactly at 2000; the two purchases together
        // cost 150.
        Assert.Equal(new[] { 5050, 2000, 100 }, new[] { GameConstants.getHealth(13), GameConstants.getStamina(13), GameConstants.getCoins() });
        // A value no purchase would set, so any attempt to open the coin dialog would change it.
        CoinsAlertDialog.requiredCoins = -1;
        versus.addHealth();
        versus.addPower();
        Assert.Equal(100, GameConstants.getCoins());
        Assert.Equal(-1, CoinsAlertDialog.requiredCoins);
    }

    [Fact]
    public void Warm_up_places_the_fighters_then_starts_the_fight()
    {
        // The banner flag and menu state decide the ad calls made when the fight starts.
        AdConstants.shouldBannerShowInMatch = 1;
        AdConstants.currentState = AdConstants.States.OnMenu;
        // The warm-up removes any stage already in the scene and puts in its own.
        GameObject oldStage = new GameObject("OldStage") { tag = "Stage" };
        OpenVersus(GameMode.MapMode).nextMatchButtonClicked();
        Engine.Run(0.1f);
        WarmUpPlayersMenuListener warmUp = WarmUpPlayersMenuListener.Share;
        GameObject player1 = warmUp.player1, player2 = warmUp.player2;
        Assert.True(oldStage == null);
        Assert.Equal(Vector3.one * 6, player1.transform.localScale);
        Assert.Equal(new[] { -13f, 13f }, new[] { player1.transform.localPosition.x, player2.transform.localPosition.x });
        Assert.Equal(Quaternion.Euler(0, -90, 0), player2.transform.localRotation);
        Assert.Equal(GameConstants.getTempPlayerName(), warmUp.player1Name.text);
        Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
        Assert.Contains("UFE: music plays", output.ToString());
        // Time moves in whole seconds until the fight state is reached, so the count can overshoot
        // by one; 30 is a cap against a warm-up that never ends.
        int seconds = 0;
        while (UFEBridgeScript.state != UFEBridgeScript.MenuState.FIGHT && seconds < 30)
        {
            Engine.Run(1);
            seconds++;
        }
        // The camera path takes 19 s on stages 1-2 and 2 s on 3-5; 3 s of animations follow.
        int expected = warmUp.playerStage.name is "Stage1(Clone)" or "Stage2(Clone)" ? 22 : 5;
        Assert.InRange(seconds, expected, expected + 1);
        Assert.Equal(UFEBridgeScript.instance.enemyName, warmUp.player2Name.text);
        Assert.Contains("Ads: hide banner", output.ToString());
        Assert.Equal(AdConstants.States.OnPlaying, AdConstants.currentState);
        // The fight uses the configured character at the chosen enemy index as player two.
        Assert.Same(UFE.config.characters[UFEBridgeScript.instance.enemyIndex], UFE.config.player2Character);
        Assert.Contains("UFE: fight starts", output.ToString());
        Assert.Equal(1, GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().nearClipPlane);
        // The warm-up menu and both fighters are destroyed when the fight starts, but its stage
        // stays.
        Assert.True(warmUp == null && player1 == null && player2 == null);
        Assert.False(Gone("Stage"));
    }

    [Fact]
    public void Warm_up_starts_the_fight_when_the_banner_flag_is_set_but_no_ad_object_is_in_the_scene()
    {
        AdConstants.shouldBannerShowInMatch = 1;
        // Deactivating the object tagged UI leaves the scene without the ad object, so the banner
        // flag has nothing to act on.
        GameObject.FindGameObjectWithTag("UI").SetActive(false);
        OpenVersus(GameMode.MapMode).nextMatchButtonClicked();
        // 25 s covers the longest warm-up of 22 s.
        Engine.Run(25);
        Assert.Contains("UFE: fight starts", output.ToString());
        Assert.True(Gone("WarmUpPlayersMenu") && Gone("Player1") && Gone("Player2"));
    }

    [Fact]
    public void Story_mode_opens_its_opening_screen_instead_of_the_fight()
    {
        // Story mode follows the same warm-up but ends on its opening screen.
        OpenVersus(GameMode.StoryMode).nextMatchButtonClicked();
        Engine.Run(25);
        Assert.Contains("UFE: story mode opening screen", output.ToString());
        Assert.DoesNotContain("UFE: fight starts", output.ToString());
    }
}
