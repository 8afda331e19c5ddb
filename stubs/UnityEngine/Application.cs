// Stand-in for UnityEngine.Application (not Unity itself): a desktop player on this machine. dataPath is the
// checkout's Assets folder, persistentDataPath a folder of the user's; Quit asks the player loop to stop.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        static string s_Root;

        // The checkout: the nearest folder above the program that holds the project's src/ folder, else the working folder.
        internal static string Root
        {
            get
            {
                if (s_Root != null) return s_Root;
                for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "src")) && Directory.Exists(Path.Combine(d.FullName, "stubs")))
                        return s_Root = d.FullName.Replace('\\', '/');
                return s_Root = Directory.GetCurrentDirectory().Replace('\\', '/');
            }
        }

        public static string dataPath { get { return Root + "/Assets"; } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", productName);
                Directory.CreateDirectory(path);
                return path.Replace('\\', '/');
            }
        }
        public static string temporaryCachePath { get { return Path.GetTempPath().TrimEnd('/', '\\'); } }
        /// <summary>
        /// Fixed values in this stub, unlike Unity, which returns the product name and version set
        /// in the player settings.
        /// </summary>
        public static string productName { get { return "Game"; } }
        public static string version { get { return "1.0"; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        /// <summary>
        /// Fixed in this stub whatever the machine, unlike Unity, which reports the actual
        /// platform, system language and network state.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        public static void Quit() { PlayerLoop.QuitRequested = true; }
        /// <summary>
        /// OpenURL only logs and CaptureScreenshot does nothing here, unlike Unity, which opens the
        /// link and saves an image.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void CaptureScreenshot(string filename) { }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name, SceneManagement.LoadSceneMode.Additive); }
    }
}
