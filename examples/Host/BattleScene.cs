// The scene "Battle" (which the loading screen loads for a land battle): its objects, created as Unity creates a
// scene's objects when the scene loads (no scene file is written). BattleSystemNew starts the battle that
// BattleShareData holds and runs it in FixedUpdate; BattleConfig (kept through scene loads once made) holds the
// battle's settings. With --dungeon, the Host also starts the first dungeon once logged in.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class BattleScene
{
    // Watches for the scene to load, each time it loads.
    public static void Watch()
    {
        Object.DontDestroyOnLoad(new GameObject("BattleSceneLoader").AddComponent<Loader>().gameObject);
    }

    // --dungeon (Program.cs): once logged in and the server has pushed the heroes, the game's first dungeon start
    // (SceneData.FirstEnterDungeon: the scene list, the team, start_scene), as a new player's first battle starts.
    public static void EnterFirstDungeon()
    {
        Object.DontDestroyOnLoad(new GameObject("FirstDungeon").AddComponent<FirstDungeon>().gameObject);
    }

    class FirstDungeon : MonoBehaviour
    {
        void Update()
        {
            GameMgr game = GameMgr.Instance;
            if (game == null || !game.Logined || game.LocalPlayerInfo.FellowInventory.GetAllFellow().Count == 0) return;
            game.StartCoroutine(game.LocalPlayerInfo.SceneMgr.FirstEnterDungeon());
            Destroy(gameObject);
        }
    }

    class Loader : MonoBehaviour
    {
        void Update()
        {
            if (SceneManager.GetActiveScene().name != "Battle" || BattleSystemNew.Instance != null) return;
            var scene = new GameObject("BattleSystem");
            if (BattleConfig.Instance == null) scene.AddComponent<BattleConfig>();
            scene.AddComponent<BattleSystemNew>();
        }
    }
}
