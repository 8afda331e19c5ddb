// The scene "SeaBattle" (which Lua's WorldMap:Open loads when the sea battle's loading screen ends): its objects,
// created as Unity creates a scene's objects when the scene loads (no scene file is written). SeaBattleCtrl runs the
// sea battle that SeaBattleManager left in SeaBattleCtrl.BattleData, with its config at the class's defaults (the
// scene's data); it finds its two ships under "left/battleship" and "right/battleship" (each loads its model into
// itself) and the effects under "effects"; SeaBattleField is the moving sea the ships sail on.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SeaBattleScene
{
    // Watches for the scene to load, each time it loads.
    public static void Watch()
    {
        Object.DontDestroyOnLoad(new GameObject("SeaBattleSceneLoader").AddComponent<Loader>().gameObject);
    }

    class Loader : MonoBehaviour
    {
        void Update()
        {
            if (SceneManager.GetActiveScene().name != "SeaBattle" || SeaBattleField.Instance != null) return;
            new GameObject("SeaField").AddComponent<SeaBattleField>();
            var scene = new GameObject("SeaBattle");
            // the ships and the effect templates start off: the battle shows each ship when it sails in, and copies the effects
            foreach (var path in new[] { "left/battleship", "right/battleship", "effects/hit", "effects/fire", "effects/bullet", "effects/miss" })
            {
                string[] names = path.Split('/');
                Transform parent = scene.transform.Find(names[0]);
                if (parent == null) (parent = new GameObject(names[0]).transform).SetParent(scene.transform);
                var child = new GameObject(names[1]);
                child.transform.SetParent(parent);
                child.SetActive(false);
            }
            // its Animator plays its controller's default state from the load, as Unity starts it (the shows wait for it)
            scene.AddComponent<Animator>().Play(0);
            typeof(SeaBattleCtrl).GetField("config", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene.AddComponent<SeaBattleCtrl>(), new SeaBattleConfig());
        }
    }
}
