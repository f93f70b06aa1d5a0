// Stand-in for UFE, the fighting-engine asset, which cannot be had here: the config, game mode and
// calls that the scripts use. config holds 34 placeholder characters; the calls that would start
// music, screens or the fight print what they do.
using UnityEngine;

public enum GameMode { VersusMode, StoryMode, KnockoutMode, MapMode }

public class CharacterInfoEditor
{
    public class CharacterInfo
    {
        public string characterName;
        public int lifePoints;
        public int maxGaugePoints;
    }
}

public static class UFE
{
    public static Config config = new Config();
    public static GameMode gameMode;

    public static void PlayMusic() => Debug.Log("UFE: music plays");
    public static void StopMusic() => Debug.Log("UFE: music stops");
    public static void StartStoryModeOpeningScreen() => Debug.Log("UFE: story mode opening screen");
    public static void StartFight() => Debug.Log("UFE: fight starts, " + config.player1Character.characterName + " vs " + config.player2Character.characterName);

    public class Config
    {
        public RoundOptions roundOptions = new RoundOptions();
        public CharacterInfoEditor.CharacterInfo player1Character, player2Character;
        public CharacterInfoEditor.CharacterInfo[] characters = new CharacterInfoEditor.CharacterInfo[34];

        public Config()
        {
            for (int i = 0; i < characters.Length; i++)
                characters[i] = new CharacterInfoEditor.CharacterInfo { characterName = "Fighter " + i, lifePoints = 1000, maxGaugePoints = 500 };
        }
    }

    public class RoundOptions
    {
        public bool hasTimer;
        public float timer;
    }
}
