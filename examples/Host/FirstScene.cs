// The game's first scene, as the code finds it by name (no scene file is written): GameMgr with its asset
// manager; GameUIRoot, the UI canvas that UIManager sits on (UIManager.UIRoot finds it by name, UICamera and
// Background are looked up under UIManager's own transform) with the children the code finds under it; and
// MusicMgr, under GameMgr, which keeps itself (and so its children) across scene loads. Plain objects with the
// components the code reads from them; art is drawn by no one.
// The Host creates it before it plays frames, and the tests create it the same way.
using UnityEngine;
using UnityEngine.UI;

public static class FirstScene
{
    public static GameMgr Create()
    {
        // GameMgr loads through ResMgr (ResMgr.Instance is set in its Awake) and registers the pages with UIManager.
        var game = new GameObject("GameMgr");
        game.AddComponent<ResMgr>();
        var gameMgr = game.AddComponent<GameMgr>();

        var root = new GameObject("GameUIRoot", typeof(RectTransform));
        root.layer = LayerMask.NameToLayer("UI");
        root.AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        var scaler = root.AddComponent<CanvasScaler>();              // UIManager.width, Initialize
        scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        scaler.referenceResolution = new Vector2(UIManager.SCREEN_WIDTH, UIManager.SCREEN_HEIGHT);
        root.AddComponent<GraphicRaycaster>();
        Child(root, "UICamera", false).AddComponent<Camera>();      // UIManager.UICamera, SetCameraGrey
        root.GetComponent<Canvas>().worldCamera = root.transform.Find("UICamera").GetComponent<Camera>();
        Child(root, "AnimeLoading", true).SetActive(false);         // the loading spinner, shown on demand
        Child(root, "Background", true);                            // GameMgr hides it (PrepareBasicDataForOffline)
        var point = Child(root, "PointUIPage", true);               // RedPointMgr's templates, copied per red point
        Child(point, "Image", true).AddComponent<Image>();
        point.SetActive(false);
        Child(root, "WorldPointUI", false).SetActive(false);
        Child(root, "3DPointUI", false).SetActive(false);
        Child(root, "UIMainScreen", true);                          // UIManager.SetMainScreenState
        Child(root, "RecycleRoot", true);                           // UIGameObjectPool parks recycled objects here
        Child(root, "TopMenuRoot", true);                           // CacheResPoolMgr parks the closed pages' top menus here
        root.AddComponent<UIManager>();

        var music = new GameObject("MusicMgr");                      // MusicMgr.Instance, set in its Awake
        music.transform.SetParent(game.transform, false);           // the music plays on through scene loads
        music.AddComponent<AudioListener>();
        music.AddComponent<MusicMgr>();
        return gameMgr;
    }

    static GameObject Child(GameObject parent, string name, bool rect)
    {
        var go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
