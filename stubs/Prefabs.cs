// Stand-in for the Unity engine's Resources and for the prefabs made in Unity's editor, which is not
// here: blank placeholders that carry just the scripts and the children that those scripts use,
// wired as their public fields need. A path that has no prefab gives null, as in Unity.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Resources
    {
        internal static bool building;
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// Unity's Resources.Load reads the asset saved under this path in a Resources folder; this
        /// stub instead builds a bare object the first time a path is asked for and returns that
        /// same cached object afterwards.
        /// </summary>
        public static Object Load(string path)
        {
            if (!assets.ContainsKey(path))
            {
                building = true;
                assets[path] = Make(path);
                building = false;
            }
            return assets[path];
        }

        static Object Make(string path)
        {
            string name = path.Substring(path.IndexOf('/') + 1);
            if (path == "Players/Karatte") return new RuntimeAnimatorController { name = name };
            // A fighter here is only an Animator plus a child tagged Belt with a blank material,
            // and only an index inside UFE.config.characters gives one, whereas Unity returns
            // whatever prefab is saved at that path.
            if (path.StartsWith("Players/") && int.TryParse(name, out int index) && index >= 0 && index < UFE.config.characters.Length)
            {
                GameObject fighter = new GameObject(name);
                fighter.AddComponent<Animator>();
                GameObject belt = Child(fighter, "Belt");
                belt.tag = "Belt";
                belt.AddComponent<Renderer>().sharedMaterial = new Material();
                return fighter;
            }
            switch (path)
            {
                case "Patch/Stage1": case "Patch/Stage2": case "Patch/Stage3": case "Patch/Stage4": case "Patch/Stage5":
                    return new GameObject(name) { tag = "Stage" };
                case "SubMenus/CardsMenu": case "SubMenus/KnockoutMenu":
                    return new GameObject(name) { tag = name };
                case "SubMenus/CoinsAlertDialog":
                    return Menu<CoinsAlertDialog>(name).gameObject;
                case "SubMenus/AlertDialog":
                    AlertDialogManager alert = Menu<AlertDialogManager>(name);
                    alert.alertBoxBody = Child(alert.gameObject, "Body");
                    alert.descriptionLabel = Part<Text>(alert.alertBoxBody, "Description");
                    alert.closeButton = Child(alert.alertBoxBody, "CloseButton");
                    return alert.gameObject;
                case "SubMenus/MiniWarmUpMenu":
                    MiniWarmUpMenuListener mini = Menu<MiniWarmUpMenuListener>(name);
                    mini.PlayerPosition = Child(mini.gameObject, "PlayerPosition");
                    mini.ParticlePosition = Child(mini.gameObject, "ParticlePosition");
                    return mini.gameObject;
                case "SubMenus/MoreGamesMenu":
                    MoreGamesSlidingMenuManager more = Menu<MoreGamesSlidingMenuManager>(name);
                    more.transparentBackgroudImage = Child(more.gameObject, "Background");
                    more.slidingBackground = Child(more.gameObject, "Panel");
                    more.slidingBackground.transform.localPosition = new Vector3(-334.9f, 0, 0);
                    more.facebookButton = Child(more.slidingBackground, "FacebookButton");
                    more.rateUsButton = Child(more.slidingBackground, "RateUsButton");
                    return more.gameObject;
                case "SubMenus/VersusMenu":
                    VersusMenuListener versus = Menu<VersusMenuListener>(name);
                    versus.player1Name = Part<Text>(versus.gameObject, "Player1Name");
                    versus.player2Name = Part<Text>(versus.gameObject, "Player2Name");
                    versus.instruction = Child(versus.gameObject, "Instruction");
                    versus.instructionText = Part<Text>(versus.instruction, "InstructionText");
                    versus.ownhealth = Part<Slider>(versus.gameObject, "OwnHealth");
                    versus.enemyHealth = Part<Slider>(versus.gameObject, "EnemyHealth");
                    versus.ownGauge = Part<Slider>(versus.gameObject, "OwnGauge");
                    versus.enemyGauge = Part<Slider>(versus.gameObject, "EnemyGauge");
                    versus.arrow = Child(versus.gameObject, "Arrow");
                    return versus.gameObject;
                case "SubMenus/WarmUpPlayersMenu":
                    WarmUpPlayersMenuListener warmUp = Menu<WarmUpPlayersMenuListener>(name);
                    warmUp.player1Name = Part<Text>(warmUp.gameObject, "Player1Name");
                    warmUp.player2Name = Part<Text>(warmUp.gameObject, "Player2Name");
                    warmUp.warmupCamera = Part<Camera>(warmUp.gameObject, "WarmupCamera");
                    warmUp.warmupCamera2 = Part<Camera>(warmUp.gameObject, "WarmupCamera2");
                    warmUp.CameraStartPoint = Point(warmUp, "CameraStartPoint", new Vector3(-30, 12, -40));
                    warmUp.CameraEndPoint = Point(warmUp, "CameraEndPoint", new Vector3(30, 12, -40));
                    warmUp.Centerpoint = Point(warmUp, "Centerpoint", new Vector3(0, 6, 0));
                    warmUp.CameraPoint1 = Point(warmUp, "CameraPoint1", new Vector3(-20, 8, -25));
                    warmUp.CameraPoint2 = Point(warmUp, "CameraPoint2", new Vector3(20, 8, -25));
                    return warmUp.gameObject;
            }
            return null;
        }

        // A menu's root is tagged with its own name, so that a host can find it.
        static T Menu<T>(string name) where T : Component, new() => new GameObject(name) { tag = name }.AddComponent<T>();

        static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child;
        }

        static T Part<T>(GameObject parent, string name) where T : Component, new() => Child(parent, name).AddComponent<T>();

        static GameObject Point(Component menu, string name, Vector3 position)
        {
            GameObject point = Child(menu.gameObject, name);
            point.transform.localPosition = position;
            return point;
        }
    }
}
