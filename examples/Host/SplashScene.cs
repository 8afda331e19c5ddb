// The splash scene (Host --splash): what the game's first scene holds for the version check, created as Unity creates
// a scene's objects (no scene file is written). The canvas "Splash" holds the splash image with SplashScreen (its
// parent, which it hides); "VersionCheck" holds VersionCheck with the camera, event system and update page (prompt,
// progress, loading) that its code finds by name; "FetchLORLERENConfig" reads the settings (srvlist.bin) and the
// gateway's address. When the check ends VersionCheck loads the scene "init": its part, the start that Program.cs
// creates, is created then (with no server kept, the Lua boot opens the server list page, which asks the gateway for
// the list, and the Host picks the first server it shows). The servers are the stand-ins of stubs/SplashServers.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class SplashScene
{
    public static void Create(Action initScene)
    {
        new GameObject("FetchLORLERENConfig").AddComponent<FetchLORLERENConfig>();
        var versionCheck = CreateVersionCheck();

        var splash = new GameObject("Splash");
        splash.AddComponent<Canvas>();
        var image = Child(splash, "SplashScreen");
        var screen = image.AddComponent<SplashScreen>();
        screen.SplashAlrelix = image.AddComponent<RawImage>();
        screen.PrironorSplashAlrelix = Child(image, "PrironorSplash").AddComponent<RawImage>();
        screen.VersionCheckTrans = versionCheck.transform;
        versionCheck.mSplash = splash.transform;

        var handover = new GameObject("SplashHandover").AddComponent<InitSceneHandover>();
        handover.m_InitScene = initScene;
        UnityEngine.Object.DontDestroyOnLoad(handover.gameObject);
    }

    // VersionCheck with the objects it finds under itself and under its page.
    public static VersionCheck CreateVersionCheck()
    {
        var check = new GameObject("VersionCheck");
        Child(check, "UICamera").AddComponent<Camera>().gameObject.SetActive(false);
        Child(check, "EventSystem").SetActive(false);
        var page = Child(check, "UpdatePage");
        var prompt = Child(page, "UpdatePrompt");
        Child(Child(prompt, "BtnOk").AddComponent<Button>().gameObject, "Text").AddComponent<Text>();
        Child(Child(prompt, "BtnCancel").AddComponent<Button>().gameObject, "Text").AddComponent<Text>();
        Child(prompt, "LblTitle").AddComponent<Text>();
        Child(prompt, "LblContent").AddComponent<Text>();
        var progress = Child(page, "UpdateProgress");
        Child(progress, "Lblversion").AddComponent<Text>();
        var bar = Child(Child(progress, "UpdateUIPage"), "GrpProgress");
        Child(bar, "Progress").AddComponent<Text>();
        Child(bar, "Percent").AddComponent<Text>();
        Child(page, "AnimeLoading");
        Child(page, "ImgBlack");
        var versionCheck = check.AddComponent<VersionCheck>();
        versionCheck.mPageBody = page.transform;
        return versionCheck;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    // Creates the "init" scene's objects once VersionCheck has loaded it; then, as the player would (no input reaches
    // the engine stand-in), picks the first server the server list page shows.
    class InitSceneHandover : MonoBehaviour
    {
        public Action m_InitScene;

        void Update()
        {
            if (m_InitScene != null)
            {
                if (SceneManager.GetActiveScene().name != "init") return;
                Debug.Log("Host: scene init loaded, the start follows");
                m_InitScene();
                m_InitScene = null;
                return;
            }
            var list = UIManager.Instance == null ? null : UIManager.Instance.CurrentPage as UIServerList;
            var name = list != null && list.IsShow ? list.FindElement<Text>(FirstServer + "/LblServerName") : null;
            if (name == null || string.IsNullOrEmpty(name.text)) return;
            Debug.Log("Host: the player picks " + name.text + " from the server list");
            list.FindElement<Toggle>(FirstServer).isOn = true;
            Destroy(gameObject);
        }

        const string FirstServer = "ServerListUIPage/ImgContent/GridServerContent/itemContent0";
    }
}
