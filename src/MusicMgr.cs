/*
 * Plays background music and sound effects as a MonoBehaviour whose most recently awakened
 * instance is exposed through Instance. Awake creates one child object to host music sources and
 * one to host effect sources. Clips are fetched asynchronously through ResMgr, cached by clip
 * name, and started from the load callbacks, with a Lua table resolving music names to packages.
 * Music changes run as coroutines that fade out and destroy the old source before adding and
 * fading in a new one. LateUpdate drains the AudioProxy request queues every frame, FixedUpdate
 * resets the duplicate-play filter, and Update sweeps finished effect sources once per second and
 * advances timed repeats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.Audio;


public class MusicMgr : MonoBehaviour
{
    /// <summary>
    /// One timed sound queued by PlayRepeatBattleSound and driven by UpdateRepeatBattleSound; an
    /// interval of exactly 0 means a single looping source, while a positive interval means
    /// one-shot replays spaced by that many seconds.
    /// </summary>
    public class RepeatBattleSoundInfo
    {
        public string soundName;
        public float interval;
        public float continueTime;

        /// <summary>
        /// Starts unplayed with both timers at zero, so the next UpdateRepeatBattleSound tick plays
        /// it at once and only later ticks accumulate time.
        /// </summary>
        public RepeatBattleSoundInfo(string name, float continueTime, float interval)
        {
            soundName = name;
            this.continueTime = continueTime;
            this.interval = interval;
            HasPlayed = false;
            TimevalFromFirstPlay = 0;
            TimevalFromLastPlay = 0;
        }

        /// <summary>
        /// Unscaled seconds accumulated since the first play; the entry is dropped once this
        /// exceeds continueTime.
        /// </summary>
        public float TimevalFromFirstPlay { get; set; }

        /// <summary>
        /// Reset to 0 on every interval replay and compared against interval to decide the next
        /// one.
        /// </summary>
        public float TimevalFromLastPlay { get; set; }

        public bool HasPlayed { get; set; }
    }

    #region 静态字段定义
    /// <summary>
    /// 主城背景音乐
    /// </summary>
    [NoToLua]
    public const string music_main_city = "Music_Maincity";

    /// <summary>
    /// 登录界面背景音乐
    /// </summary>
    [NoToLua]
    public const string music_login = "Music_Login";

    /// <summary>
    /// 菜单背景音乐
    /// </summary>
    [NoToLua]
    public const string music_menu = "Music_Maincity";

    /// <summary>
    /// 世界地图背景音乐
    /// </summary>
    [NoToLua]
    public const string music_worldmap = "Music_Maincity";
    /// <summary>
    /// 战斗背景音乐
    /// </summary>
    [NoToLua]
    public const string music_battle = "Music_BossBattle";

    /// <summary>
    /// 传统海战背景音乐
    /// </summary>
    [NoToLua]
    public const string music_seabattle = "Music_Chuan";

    /// <summary>
    /// 海战战斗背景音乐
    /// </summary>
    [NoToLua]
    public const string music_seabattle_fighting = "Music_Opening_1";

    /// <summary>
    /// 默认战斗背景音乐
    /// </summary>
    [NoToLua]
    public const string music_battle_default = "Music_fight_2";

    /// <summary>
    /// 自动战斗背景音乐
    /// </summary>
    [NoToLua]
    public const string music_bg_auto = "AutoBgMusic";

    /// <summary>
    /// 战斗胜利背景音乐
    /// </summary>
    [NoToLua]
    public const string music_battle_win = "Effect_Win";

    /// <summary>
    /// 战斗失败背景音乐
    /// </summary>
    [NoToLua]
    public const string music_battle_lose = "Effect_Defeat";

    /// <summary>
    /// 关卡战背景音乐
    /// </summary>
    [NoToLua]
    public const string music_relicBattle_warPage = "warPage";

    /// <summary>
    /// Several names in this region share one value (menu and world map reuse the main city track),
    /// so PlayBGMusicWithLoop finds that name already in m_MusicList and keeps the track running
    /// instead of restarting it.
    /// </summary>
    [NoToLua]
    public const string music_relicBattle = "relicBattle";
    #endregion

    #region 字段
    /// <summary>
    /// Assigned in Awake without checking for an existing instance, and cleared by Dispose.
    /// </summary>
    private static MusicMgr mInstance;
    /// <summary>
    /// Caps the number of tracked effect sources (both lists together), not the number started in
    /// one frame; PlaySound(string) and PlayRepeatSound drop requests once the total reaches 35.
    /// </summary>
    private const int MAX_FRAME_SOUNDS = 35;
    AudioListener m_currentListener;
    /// <summary>
    /// Hosts every music AudioSource plus the TweenVolume component that all fades drive.
    /// </summary>
    GameObject m_bg_music;
    GameObject m_sound;
    /// <summary>
    /// Realtime of the last cleanup sweep; Update sweeps only when more than one second has passed
    /// since it.
    /// </summary>
    float m_UpdateCD;

    bool m_bLoading;
    /// <summary>
    /// Stays false until the Lua table is found, so InitCfg keeps retrying on later calls.
    /// </summary>
    bool mInited = false;
    /// <summary>
    /// Lua table mapping a music name to the package that ResMgr loads it from.
    /// </summary>
    LuaTable table;

    // 播放背景音乐协程
    Coroutine mCurrMusicPlayer = null;

    /// <summary>
    /// Names ever requested with noclear through PlayUISound; nothing removes them, and
    /// OnSoundLoaded uses the set to send a freshly loaded clip to m_NoClearSoundList.
    /// </summary>
    HashSet<string> m_NoClearSoundNameSet = new HashSet<string>();
    // 记录后清理的快音列表
    List<AudioSource> m_NoClearSoundList = new List<AudioSource>();
    // 播放音效列表
    List<AudioSource> m_SoundList = new List<AudioSource>();
    // 播放的音乐
    Dictionary<string, AudioSource> m_MusicList = new Dictionary<string, AudioSource>();
    /// <summary>
    /// Field defaults only; Start overwrites both volumes from GameSettings.
    /// </summary>
    float m_fSoundVolume = 1.0f;
    float m_fMusicVolume = 0.6f;
    /// <summary>
    /// Effect clip cache keyed by clip name; the load callbacks key by AudioClip.name, so a
    /// requested name must match the asset's clip name or later requests miss the cache and load
    /// again.
    /// </summary>
    Dictionary<string, AudioClip> m_AudioClipList = new Dictionary<string, AudioClip>();
    Dictionary<string, AudioClip> m_MusicClipList = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Music loads in flight with their requested loop flag; the key's presence also stops a second
    /// load request for the same name.
    /// </summary>
    Dictionary<string, bool> m_LoadingAudioLoopInfo = new Dictionary<string, bool>();
    bool m_bIsPlaySoundEffect = true;
    bool m_bIsPlayBgMusic = true;
    /// <summary>
    /// Names started since the last FixedUpdate; a second request for the same name inside that
    /// window is dropped.
    /// </summary>
    HashSet<string> mLatestPlaySoundSet = new HashSet<string>();
    string mCurrentMusicName = string.Empty;
    /// <summary>
    /// Read by StopMusic, which unloads this clip once the old track has faded out.
    /// </summary>
    string mPreviousMusicName = string.Empty;
    List<RepeatBattleSoundInfo> repeatBattleSoundInfoList = new List<RepeatBattleSoundInfo>();
    /// <summary>
    /// Effect names with a load in flight, shared by PlaySound, PreloadFightSound and both sound
    /// callbacks so each name is requested only once at a time.
    /// </summary>
    HashSet<string> mLoadingFightSounds = new HashSet<string>();
    /// <summary>
    /// True while a fade-in tween is running on m_bg_music.
    /// </summary>
    bool mbFadeInning = false;
    #endregion

    #region 属性
    /// <summary>
    /// Null before the first Awake and after Dispose.
    /// </summary>
    public static MusicMgr Instance
    {
        get
        {
            return mInstance;
        }
    }

    [NoToLua]
    public AudioListener Listener
    {
        get
        {
            return m_currentListener;
        }
    }

    /// <summary>
    /// The setter acts only when the mute state actually changes: muting while music plays (flag
    /// true, value true) enters the branch. Only sources already in m_MusicList are updated; new
    /// sources read MuteMusic when they are created.
    /// </summary>
    [NoToLua]
    public bool MuteMusic
    {
        get
        {
            return !m_bIsPlayBgMusic;
        }
        set
        {
            if (m_bIsPlayBgMusic == value)
            {
                m_bIsPlayBgMusic = !value;
                var iter = m_MusicList.GetEnumerator();
                while (iter.MoveNext())
                {
                    iter.Current.Value.mute = !m_bIsPlayBgMusic;
                }
                iter.Dispose();
                GameSettings.Instance.MusicMute = value;
            }
        }
    }

    /// <summary>
    /// Same change-only rule as MuteMusic, applied to both the clearable and the no-clear effect
    /// lists.
    /// </summary>
    [NoToLua]
    public bool MuteSound
    {
        get
        {
            return !m_bIsPlaySoundEffect;
        }
        set
        {
            if (m_bIsPlaySoundEffect == value)
            {
                m_bIsPlaySoundEffect = !value;
                var iter = m_SoundList.GetEnumerator();
                while (iter.MoveNext())
                {
                    iter.Current.mute = !m_bIsPlaySoundEffect;
                }
                iter.Dispose();

                var iter2 = m_NoClearSoundList.GetEnumerator();
                while (iter2.MoveNext())
                {
                    iter2.Current.mute = !m_bIsPlaySoundEffect;
                }
                iter2.Dispose();
                GameSettings.Instance.SoundMute = value;
            }
        }
    }

    /// <summary>
    /// The getter prefers the PlayerPrefs "sound_volume" value and copies it into the field, so a
    /// stored preference overrides the GameSettings value Start loaded. The setter compares the raw
    /// value before clamping, sets every tracked source to the clamped volume, mutes them below
    /// 0.01, and writes both GameSettings and PlayerPrefs.
    /// </summary>
    public float SoundVolume
    {
        get
        {
            if (PlayerPrefs.HasKey("sound_volume"))
            {
                m_fSoundVolume = PlayerPrefs.GetFloat("sound_volume");
            }
            return m_fSoundVolume;
        }
        set
        {
            if (m_fSoundVolume != value)
            {
                m_fSoundVolume = Mathf.Clamp01(value);

                var iter = m_SoundList.GetEnumerator();
                while(iter.MoveNext())
                {
                    iter.Current.volume = m_fSoundVolume;
                    iter.Current.mute = m_fSoundVolume < 0.01f;
                }
                iter.Dispose();

                var iter2 = m_NoClearSoundList.GetEnumerator();
                while( iter2.MoveNext())
                {
                    iter2.Current.volume = m_fSoundVolume;
                    iter2.Current.mute = m_fSoundVolume < 0.01f;
                }
                iter2.Dispose();
                GameSettings.Instance.SoundVolume = m_fSoundVolume;
                PlayerPrefs.SetFloat("sound_volume", m_fSoundVolume);
            }
        }
    }

    /// <summary>
    /// Unlike SoundVolume, nothing here reads or writes PlayerPrefs; only GameSettings and the
    /// sources in m_MusicList are updated, and a value below 0.01 mutes them.
    /// </summary>
    public float MusicVolume
    {
        get
        {
            return m_fMusicVolume;
        }
        set
        {
            if (m_fMusicVolume != value)
            {
                m_fMusicVolume = Mathf.Clamp01(value);
                var iter = m_MusicList.GetEnumerator();
                while (iter.MoveNext())
                {
                    var kv = iter.Current;
                    kv.Value.volume = m_fMusicVolume;
                    iter.Current.Value.mute = m_fMusicVolume < 0.01f;
                }
                GameSettings.Instance.MusicVolume = m_fMusicVolume;
            }
        }
    }

    /// <summary>
    /// The volume and mute setters assign to GameSettings but never call Save themselves.
    /// </summary>
    public void SaveSetting()
    {
        GameSettings.Instance.Save();
    }

    [NoToLua]
    public string CurrentMusicName
    {
        get { return mCurrentMusicName; }
    }
    #endregion

    #region 构造函数
    /// <summary>
    /// The two host objects exist from Awake onward, so play requests made before Start still have
    /// somewhere to add sources; keeping music and effects on separate objects lets each be
    /// enumerated or swept on its own.
    /// </summary>
    private void Awake()
    {
        GameObject bgMusicGo = new GameObject();
        bgMusicGo.name = "MusicMgr_BgMusic";
        bgMusicGo.transform.SetParent(transform);
        m_bg_music = bgMusicGo;

        GameObject soundGo = new GameObject();
        soundGo.name = "MusicMgr_Sound";
        soundGo.transform.SetParent(transform);
        m_sound = soundGo;
        mInstance = this;
    }

    void Start()
    {
        AudioListener cAudioLisitener = this.GetComponent<AudioListener>(true);
        if (cAudioLisitener != null)
        {
            m_currentListener = cAudioLisitener;
        }

        // The global listener volume is pinned to 1; user settings are applied per source instead.
        AudioListener.volume = 1.0f;

        AudioAttach.ProxyMode = true;
        NewAudioAttach.ProxyMode = true;

        // Settings only update the fields here; sources created afterwards read them when they are
        // configured.
        m_bIsPlayBgMusic = !GameSettings.Instance.MusicMute;
        m_bIsPlaySoundEffect = !GameSettings.Instance.SoundMute;
        m_fSoundVolume = GameSettings.Instance.SoundVolume;
        m_fMusicVolume = GameSettings.Instance.MusicVolume;

        // If LuaScriptMgr is not ready yet, the config stays unloaded and GetMusicPkgName retries
        // it on demand.
        InitCfg();
    }
    #endregion

    #region 析构函数
    /// <summary>
    /// Clears the clip caches but leaves playing sources and queued repeats untouched; a second
    /// call returns early because the instance is already null.
    /// </summary>
    [NoToLua]
    public void Dispose()
    {
        if (mInstance == null)
        {
            return;
        }

        Clean();

        mInstance = null;
    }
    #endregion

    [NoToLua]
    public void InitCfg()
    {
        if (mInited == false && LuaScriptMgr.Instance != null)
        {
            LuaScriptMgr.Instance.DoFile("common/CacheResource");
            table = LuaScriptMgr.Instance.GetLuaTable("MusicABName");

            if (table != null)
                mInited = true;
            else
                Log.e("null Audio config");
        }
    }

    /// <summary>
    /// Returns an empty string when the config still cannot be loaded, and that empty package name
    /// is passed straight on to ResMgr.
    /// </summary>
    string GetMusicPkgName(string musicName)
    {
        if(table == null)
        {
            InitCfg();
        }

        if(table == null)
        {
            return string.Empty;
        }

        return (string)table[musicName];
    }

    /// <summary>
    /// The sweep runs at most once per realtime second: with m_UpdateCD at 10.0, a frame at 10.9
    /// skips it and one at 11.05 sweeps and stores 11.05. Iterating backwards keeps RemoveAt from
    /// skipping entries, and the null checks cover sources destroyed elsewhere. Looping sources
    /// report isPlaying and so stay tracked until removed explicitly.
    /// </summary>
    void Update()
    {
        if (m_UpdateCD + 1.0f < Time.realtimeSinceStartup)
        {
            m_UpdateCD = Time.realtimeSinceStartup;
            for (int i = m_SoundList.Count - 1; i >= 0; --i)
            {
                if (m_SoundList[i] == null || m_SoundList[i].isPlaying == false)
                {
                    if (m_SoundList[i] != null)
                    {
                        m_AudioClipList.Remove(m_SoundList[i].name);
                        m_SoundList[i].Destroy();
                    }
                    m_SoundList.RemoveAt(i);
                }
            }
            //清理快音播放后的无用引用
            for (int i = m_NoClearSoundList.Count - 1; i >= 0; --i)
            {
                AudioSource src = m_NoClearSoundList[i];
                if (src == null || src.isPlaying == false)
                {
                    if (src != null)
                    {
                        m_AudioClipList.Remove(src.name);
                        src.Destroy();
                    }
                    m_NoClearSoundList.RemoveAt(i);
                }
            }
        }
        // Uses unscaled time every frame so repeat intervals ignore Time.timeScale.
        UpdateRepeatBattleSound(Time.unscaledDeltaTime);
    }

    [NoToLua]
    public void Clean()
    {
        if (m_AudioClipList != null)
        {
            m_AudioClipList.Clear();
        }
        if (m_MusicClipList != null)
        {
            m_MusicClipList.Clear();
        }
    }

    /// <summary>
    /// Each name is skipped if empty, cached, already loading, or exactly "none" (case-sensitive
    /// here, unlike PlaySound). Names are marked as loading before the request, so
    /// ["a","","a","none"] with nothing cached loads just ["a"]. Returns ResMgr's result, or 0 when
    /// nothing needed loading.
    /// </summary>
    public int PreloadFightSound(string[] resAssets)
    {
        if (resAssets == null || resAssets.Length <= 0)
            return 0;

        List<string> toLoadList = new List<string>();

        for(int i = 0; i < resAssets.Length; ++i)
        {
            if(string.IsNullOrEmpty(resAssets[i]))
            {
                continue;
            }

            if(m_AudioClipList.ContainsKey(resAssets[i]))
            {
                continue;
            }

            if(mLoadingFightSounds.Contains(resAssets[i]))
            {
                continue;
            }

            if (resAssets[i] == "none")
            {
                continue;
            }

            mLoadingFightSounds.Add(resAssets[i]);

            toLoadList.Add(resAssets[i]);
        }
        
        if(toLoadList.Count > 0)
        {
            return ResMgr.Instance.LoadMultiAudioAsset("res/fight-sound", toLoadList.ToArray(), OnSoundPreLoaded);
        }

        return 0;
    }

    /// <summary>
    /// Unlike the fight preload, names are not recorded in mLoadingFightSounds and repeats within
    /// the array are all requested; OnSoundPreLoaded caches them without playing.
    /// </summary>
    public void PreloadUISound(string[] resAssets)
    {
        List<string> list = new List<string>();
        for (int i = 0; i < resAssets.Length; i++)
        {
            if (m_AudioClipList.ContainsKey(resAssets[i]))
            {
                continue;
            }

            list.Add(resAssets[i]);
        }

        if (list.Count > 0)
        {
            ResMgr.Instance.LoadMultiAudioAsset("res/ui-sound", list.ToArray(), OnSoundPreLoaded);
        }
    }

    public void PlaySound(string resName)
    {
        PlaySound("res/fight-sound", resName);
    }

    /// <summary>
    /// Checks run in order: "none" (case-insensitive), the 35-source cap, then the per-step
    /// duplicate filter, which records the name before the cache lookup. A cached clip plays at
    /// once; otherwise one load starts and OnSoundLoaded plays it on arrival. A request made while
    /// that load is pending is dropped, not queued.
    /// </summary>
    public void PlaySound(string packageName, string resName)
    {
        if (string.IsNullOrEmpty(resName) || 0 == string.Compare(resName, "none", true))
        {
            return;
        }

        //同一时间内使用的音效超过一定值，则丢弃
        if ((m_SoundList.Count + m_NoClearSoundList.Count) >= MAX_FRAME_SOUNDS)
        {
            return;
        }
            
        if(mLatestPlaySoundSet.Contains(resName))
        {
            return;
        }
        else
        {
            mLatestPlaySoundSet.Add(resName);
        }

        AudioClip clip = null;
        if (m_AudioClipList.TryGetValue(resName, out clip))
        {
            PlaySound(clip, false, false, false);
        }
        else
        {
            if(mLoadingFightSounds.Contains(resName))
            {
                return;
            }
            mLoadingFightSounds.Add(resName);

            ResMgr.Instance.LoadAudioAsset(packageName, resName, OnSoundLoaded);
        }
    }

    [NoToLua]
    public void PlayRepeatSound(string resName)
    {
        if (string.IsNullOrEmpty(resName) || resName.ToLower() == "none")
        {
            return;
        }

        //同一时间内使用的音效超过一定值，则丢弃
        if ((m_SoundList.Count + m_NoClearSoundList.Count) >= MAX_FRAME_SOUNDS)
        {
            return;
        }

        if (mLatestPlaySoundSet.Contains(resName))
        {
            return;
        }
        else
        {
            mLatestPlaySoundSet.Add(resName);
        }

        AudioClip clip = null;
        if (m_AudioClipList.TryGetValue(resName, out clip))
        {
            PlaySound(clip, false, true, false);
            return;
        }
    }

    public void PlayBGMusicWithLoop(string resName, bool isLoop)
    {
        // Returns early if a source is already registered under resName, which works only because
        // m_MusicList is keyed by clip name. Otherwise it shifts the current name into
        // mPreviousMusicName (A playing, B requested: previous A, current B) and either restarts
        // the transition coroutine from cache or requests one load, remembering the loop flag for
        // OnMusicLoaded.
        if ((null == m_bg_music) || string.IsNullOrEmpty(resName) || resName.ToLower() == "none")
        {
            return;
        }

        if (m_MusicList.ContainsKey(resName))
        {
            return;
        }

        mPreviousMusicName = mCurrentMusicName;
        mCurrentMusicName = resName;
        AudioClip clip = null;
        if (m_MusicClipList.TryGetValue(resName, out clip))
        {
            if (null != mCurrMusicPlayer)
            {
                StopCoroutine(mCurrMusicPlayer);
                mCurrMusicPlayer = null;
            }
            mCurrMusicPlayer = StartCoroutine(PlayMusicCallBack(clip, isLoop));
        }
        else
        {
            if(!m_LoadingAudioLoopInfo.ContainsKey(resName))
            {
                m_LoadingAudioLoopInfo.Add(resName, isLoop);

                string pkgName = GetMusicPkgName(resName);
                ResMgr.Instance.LoadAudioAsset(pkgName, resName, OnMusicLoaded);
            }
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="resName"></param>
    public void PlayBGMusic(string resName)
    {
        // The auto name is resolved to the running battle's BgMusic; with no battle active nothing
        // is played.
        if(resName.CompareTo(music_bg_auto) == 0)
        {
            if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null)
            {
                PlayBGMusic(BattleSystemNew.Instance.Battle.BgMusic);
            }
        }
        else
        {
            PlayBGMusicWithLoop(resName, true);
        }
    }

    /// <summary>
    /// Caches the clip, then starts a transition with the remembered loop flag, or looping when no
    /// flag was recorded (as for loads from PlayBGMusicNoFadeIn). It does not compare against
    /// mCurrentMusicName, so whichever callback arrives last replaces the running transition.
    /// </summary>
    private void OnMusicLoaded(AudioClip audio)
    {
        if (audio != null)
        {
            string name = audio.name;
            if (!m_MusicClipList.ContainsKey(name))
            {
                m_MusicClipList.Add(name, audio);
            }
            else
            {
                Log.w("The audio {0} is existing", name);
            }

            if (m_LoadingAudioLoopInfo.ContainsKey(name))
            {
                bool isLoop = m_LoadingAudioLoopInfo[name];
                m_LoadingAudioLoopInfo.Remove(name);

                if (null != mCurrMusicPlayer)
                {
                    StopCoroutine(mCurrMusicPlayer);
                    mCurrMusicPlayer = null;
                }
                mCurrMusicPlayer = StartCoroutine(PlayMusicCallBack(audio, isLoop));
            }
            else
            {
                if (null != mCurrMusicPlayer)
                {
                    StopCoroutine(mCurrMusicPlayer);
                    mCurrMusicPlayer = null;
                }
                mCurrMusicPlayer = StartCoroutine(PlayMusicCallBack(audio));
            }
        }
    }

    /// <summary>
    /// Plays the first clip of a loaded list, replacing any transition still running.
    /// </summary>
    void OnBGmusicCallBack(List<AudioClip> go)
    {
        if (go == null)
        {
            return;
        }
        AudioClip clip = go[0];
        if (null != mCurrMusicPlayer)
        {
            StopCoroutine(mCurrMusicPlayer);
            mCurrMusicPlayer = null;
        }
        mCurrMusicPlayer = StartCoroutine(PlayMusicCallBack(clip));
    }

    /// <summary>
    /// Fades out every old source but waits only on the last stop coroutine, clearing m_MusicList
    /// at once so new requests don't see old entries. It then polls each frame until m_bg_music has
    /// no AudioSource left, so only one music source exists at a time. The new source starts its
    /// 1.2 s fade-in without waiting, is registered under clip.name, and mCurrMusicPlayer is
    /// cleared a frame later.
    /// </summary>
    IEnumerator PlayMusicCallBack(AudioClip clip, bool isLoop = true)
    {
        if (clip != null)
        {
            AudioSource audioSrc = null;
            Coroutine stopCor = null;
            //删除先前的音乐
            var iter = m_MusicList.GetEnumerator();
            while (iter.MoveNext())
            {
                audioSrc = iter.Current.Value;
                stopCor = StartCoroutine(StopMusic(audioSrc, true, 0.5f));
            }
            iter.Dispose();
            m_MusicList.Clear();
            yield return stopCor;
            stopCor = null;
            yield return 1;
            audioSrc = m_bg_music.GetComponent<AudioSource>();
            while (null != audioSrc)
            {
                yield return 1;
                audioSrc = m_bg_music.GetComponent<AudioSource>();
            }
            //播放新的音乐
            audioSrc = (AudioSource)m_bg_music.AddComponent<AudioSource>();
            if (audioSrc != null)
            {
                audioSrc.playOnAwake = false; // 取消暂停
                audioSrc.clip = clip; // 音乐文件放在AudioSource下的AudioClip里面
                audioSrc.loop = isLoop;
                audioSrc.volume = m_fMusicVolume;
                audioSrc.mute = MuteMusic;
                StartCoroutine(FadeInPlay(1.2f, audioSrc));
            }
            m_MusicList.Add(clip.name, audioSrc);
        }
        yield return 1;
        mCurrMusicPlayer = null;
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="resName"></param>
    [NoToLua]
    public void PlayBGMusicNoFadeIn(string resName)
    {
        // Unlike PlayBGMusicWithLoop, it does not skip a track already playing, does not update
        // the current or previous names, and does not stop mCurrMusicPlayer; its "none" check is
        // case-sensitive. An uncached clip goes through OnMusicLoaded, which plays it with the
        // fading coroutine.
        if (null == m_bg_music)
        {
            return;
        }
        if ("none" == resName)
        {
            return;
        }
        if (string.Empty == resName)
        {
            return;
        }
        AudioClip clip = null;
        if (m_MusicClipList.TryGetValue(resName, out clip))
        {
            StartCoroutine(PlayMusicNoFadeInCallBack(clip));
        }
        else
        {
            string pkgName = GetMusicPkgName(resName);
            ResMgr.Instance.LoadAudioAsset(pkgName, resName, OnMusicLoaded);
        }
    }

    /// <summary>
    /// Plays the first clip of a loaded list without a fade-in.
    /// </summary>
    void OnBGmusicNoFadeInCallBack(List<AudioClip> go)
    {
        if (go == null)
        {
            return;
        }
        AudioClip clip = go[0];
        StartCoroutine(PlayMusicNoFadeInCallBack(clip));
    }

    /// <summary>
    /// Variant of PlayMusicCallBack that starts the clip at full music volume and always loops. It
    /// doesn't poll for leftover sources or clear mCurrMusicPlayer.
    /// </summary>
    IEnumerator PlayMusicNoFadeInCallBack(AudioClip clip)
    {
        if (clip != null)
        {
            AudioSource audioSrc = null;
            Coroutine stopCor = null;
            var iter = m_MusicList.GetEnumerator();
            while (iter.MoveNext())
            {
                audioSrc = iter.Current.Value;
                stopCor = StartCoroutine(StopMusic(audioSrc, true, 0.5f));
            }
            iter.Dispose();
            m_MusicList.Clear();
            yield return stopCor;
            stopCor = null;
            yield return 1;
            // audioSrc still refers to the last old source; once the stop sequence has destroyed
            // it, Unity's null comparison is true and a fresh source is added, otherwise the old
            // component is reused for the new clip.
            if (audioSrc == null)
            {
                audioSrc = (AudioSource)m_bg_music.AddComponent<AudioSource>();
            }
            if (audioSrc != null)
            {
                audioSrc.playOnAwake = false; // 取消暂停
                audioSrc.clip = clip; // 音乐文件放在AudioSource下的AudioClip里面
                audioSrc.loop = true;
                audioSrc.volume = m_fMusicVolume;
                audioSrc.mute = MuteMusic;
                audioSrc.Play();
            }
            m_MusicList.Add(clip.name, audioSrc);
        }
    }

    /// <summary>
    /// 停止播放背景音乐
    /// </summary>
    public void StopAllMusic()
    {
        // Removing the TweenVolume first stops a running fade from raising the volume again. Each
        // source is then zeroed and stopped through a zero-length fade, and the map is cleared at
        // once. A transition coroutine or music load already under way is not cancelled and will
        // still start its track.
        if (null != m_bg_music)
        {
            TweenVolume tv = m_bg_music.GetComponent<TweenVolume>();
            if (tv)
            {
                GameObject.Destroy(tv);
            }
        }
        AudioSource audioSrc = null;
        var iter = m_MusicList.GetEnumerator();
        while (iter.MoveNext())
        {
            audioSrc = iter.Current.Value;
            audioSrc.volume = 0;
            StartCoroutine(StopMusic(audioSrc, false, 0f));
        }
        iter.Dispose();
        m_MusicList.Clear();
    }

    /// <summary>
    /// Every call adds a new AudioSource component to m_sound. removeall clears only the clearable
    /// list, never the no-clear one. Non-looping sources are destroyed by the Update sweep after
    /// they finish; looping ones stay until RemoveSound or RemoveSoundByClip.
    /// </summary>
    public void PlaySound(AudioClip clip, bool removeall = false, bool repeat = false, bool noclear = false)
    {
        if (clip != null)
        {
            if (removeall)
            {
                RemoveAllSound();
            }
            AudioSource audioSrc = (AudioSource)m_sound.AddComponent<AudioSource>();
            audioSrc.playOnAwake = false; // 取消暂停
            audioSrc.clip = clip; // 音乐文件放在AudioSource下的AudioClip里面
            audioSrc.loop = repeat;
            audioSrc.volume = m_fSoundVolume;
            audioSrc.mute = MuteSound;
            audioSrc.Play();
            if (noclear)
            {
                m_NoClearSoundList.Add(audioSrc);
            }
            else
            {
                m_SoundList.Add(audioSrc);
            }
        }
    }

    /// <summary>
    /// Walks the clearable list only; no-clear sources keep playing.
    /// </summary>
    public void RemoveAllSound()
    {
        for (int i = m_SoundList.Count - 1; i >= 0; --i)
        {
            AudioSource src = m_SoundList[i];
            if (src != null)
            {
                src.Destroy();
            }
        }
        m_SoundList.Clear();
    }

    /// <summary>
    /// Matches by clip name and stops only the first match, searching the clearable list before the
    /// no-clear list; two "hit" sources need two calls.
    /// </summary>
    public void RemoveSound(string name)
    {
        for (int i = 0; i < m_SoundList.Count; ++i)
        {
            AudioSource src = m_SoundList[i];
            if (src.clip.name == name)
            {
                m_SoundList.Remove(src);
                src.Destroy();
                return;
            }
        }
        for (int i = 0; i < m_NoClearSoundList.Count; ++i)
        {
            AudioSource src = m_NoClearSoundList[i];
            if (src.clip.name == name)
            {
                m_NoClearSoundList.Remove(src);
                src.Destroy();
                return;
            }
        }
    }


    [NoToLua]
    public void PlayEffectSound(string resName)
    {
        if ((null == m_sound) || string.IsNullOrEmpty(resName) || resName.ToLower() == "none")
        {
            return;
        }

        AudioClip clip = null;
        if (m_AudioClipList.TryGetValue(resName, out clip))
        {
            PlaySound(clip, false, false, false);
            return;
        }
    }

    /// <summary>
    /// Plays only when this arrival first adds the clip to the cache; if a preload cached it
    /// meanwhile, or an earlier duplicate load already arrived, nothing plays. The playback skips
    /// the cap and filter checks made at request time.
    /// </summary>
    void OnSoundLoaded(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }
        string name = clip.name;
        if (!m_AudioClipList.ContainsKey(name))
        {
            bool noClear = m_NoClearSoundNameSet.Contains(name);
            m_AudioClipList.Add(name, clip);
            PlaySound(clip, false, false, noClear);
        }
        if(mLoadingFightSounds.Contains(name))
        {
            mLoadingFightSounds.Remove(name);
        }
    }

    /// <summary>
    /// Caches every non-null clip without playing it and clears each name's loading mark.
    /// </summary>
    void OnSoundPreLoaded(AudioClip[] clips)
    {
        m_bLoading = false;
        for (int i = 0; i < clips.Length; ++i )
        {
            if (clips[i] == null)
            {
                continue;
            } 
            string name = clips[i].name;
            if (!m_AudioClipList.ContainsKey(name))
            {
                m_AudioClipList.Add(name, clips[i]);
            }
            if (mLoadingFightSounds.Contains(name))
            {
                mLoadingFightSounds.Remove(name);
            }
        }
    }

    /// <summary>
    /// Before adding, it destroys every idle source on m_sound, including ones still listed in
    /// m_SoundList, whose null checks then skip them. The volume is scaled by the effect setting
    /// (0.5 × 0.8 gives 0.4). The new source is kept in neither list, so only a later call's sweep
    /// or StopUISound removes it.
    /// </summary>
    AudioSource PlayUISound(AudioClip clip, float volume, bool isLoop)
    {
        if (clip != null)
        {
            //先清理DeadPlayAudio
            var audios = m_sound.GetComponents<AudioSource>();
            foreach(AudioSource audio in audios)
            {
                if(!audio.isPlaying)
                {
                    audio.Stop();
                    audio.Destroy();
                }
            }

            AudioSource audioSrc = m_sound.AddComponent<AudioSource>();
            if (audioSrc != null)
            {
                audioSrc.outputAudioMixerGroup = null;
                audioSrc.playOnAwake = false; // 取消暂停
                audioSrc.clip = clip; // 音乐文件放在AudioSource下的AudioClip里面
                audioSrc.loop = isLoop;
                audioSrc.rolloffMode = AudioRolloffMode.Linear;
                audioSrc.volume = volume * m_fSoundVolume;
                audioSrc.mute = MuteSound;
                audioSrc.Play();
            }
            return audioSrc;
        }
        return null;
    }

    /// <summary>
    /// Matches by clip reference and stops every matching source on m_sound, tracked or not.
    /// </summary>
    void StopUISound(AudioClip clip)
    {
        var audios = m_sound.GetComponents<AudioSource>();
        foreach (AudioSource audio in audios)
        {
            if (audio != null && audio.clip == clip)
            {
                audio.Stop();
                audio.Destroy();
            }
        }
    }

    /// <summary>
    /// Waits for the full fade-out, then unloads the clip named by mPreviousMusicName at that
    /// moment (not necessarily src's clip) and drops it from the cache, so replaying that track
    /// reloads it through ResMgr. With several old sources, only the first pass finds the cache
    /// entry.
    /// </summary>
    IEnumerator StopMusic(AudioSource src, bool isFadeOut, float fFadeOutTime)
    {
        if (src != null)
        {
            yield return StartCoroutine(FadeOutDelete(fFadeOutTime, src));

            AudioClip lastClip;
            if(mPreviousMusicName != string.Empty && m_MusicClipList.TryGetValue(mPreviousMusicName, out lastClip))
            {
                if(lastClip != null)
                {
                    lastClip.UnloadAudioData();
                }
                m_MusicClipList.Remove(mPreviousMusicName);
            }
        }
    }

    /// <summary>
    /// Drives the TweenVolume on m_bg_music toward the music volume (fade-in, starting src at 0.1)
    /// or toward 0, and waits while the tween stays enabled; a time at or below Mathf.Epsilon does
    /// nothing.
    /// </summary>
    IEnumerator FadeMusic(AudioSource src, bool isFadeIn, float fTime)
    {
        if (src != null && fTime > Mathf.Epsilon)
        {
            TweenVolume tween = null;
            if (isFadeIn)
            {
                mbFadeInning = true;
                src.volume = 0.1f;
                tween = TweenVolume.Begin(m_bg_music, fTime, m_fMusicVolume);
            }
            else
            {
                tween = TweenVolume.Begin(m_bg_music, fTime, 0);
            }
            if (tween)
            {
                while (tween.enabled)
                {
                    yield return 1;
                }
            }
            if (isFadeIn)
            {
                mbFadeInning = false;
            }
        }
    }

    IEnumerator FadeOutDelete(float fTime, AudioSource arc)
    {
        // The tween targets the whole m_bg_music object rather than arc; StopAllMusic passes 0
        // seconds here.
        TweenVolume tween = TweenVolume.Begin(m_bg_music, fTime, 0);
        if (tween)
        {
            while (tween.enabled)
            {
                yield return 1;
            }
        }
        if (arc != null)
        {
            arc.Stop();
            // The tween component is destroyed and a frame passes before the source itself is
            // destroyed.
            if (tween)
            {
                tween.Destroy();
                yield return 1;
            }
            arc.Destroy();
        }
    }

    IEnumerator FadeInPlay(float fTime, AudioSource arc)
    {
        // Starts playback at volume 0 and tweens up to the current music volume over fTime (1.2 s
        // from PlayMusicCallBack).
        if (arc != null)
        {
            arc.volume = 0;
            arc.Play();
            mbFadeInning = true;
            TweenVolume tv = TweenVolume.Begin(m_bg_music, fTime, m_fMusicVolume);
            if (tv)
            {
                while (tv.enabled)
                {
                    yield return 1;
                }
            }
            mbFadeInning = false;
        }
    }

    public void PlayUISound(string name, bool removeall)
    {
        PlayUISound(name, removeall, false);
    }

    [NoToLua]
    public void PlayUISound(string name, bool removeall, bool noclear)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }

        if (noclear && !m_NoClearSoundNameSet.Contains(name))
        {
            m_NoClearSoundNameSet.Add(name);
        }

        AudioClip clip = null;
        if (m_AudioClipList.TryGetValue(name, out clip))
        {
            PlaySound(clip, removeall, false, noclear);
            return;
        }
        ResMgr.Instance.LoadAudioAsset("res/ui-sound", name, OnSoundLoaded);
    }

    #region []
    void FixedUpdate()
    {
        // Fixed steps and frames are not one-to-one: with a 0.02 s fixed step at 120 fps, a name
        // stays blocked for two or three frames.
        mLatestPlaySoundSet.Clear();
    }

    void LateUpdate()
    {
        // Queued plays run before queued cancels. A cached sound queued and cancelled in the same
        // frame starts and is immediately destroyed by RemoveSound; an uncached one starts
        // loading, the cancel finds nothing, and it still plays on arrival.
        var list = AudioProxy.Instance.audioClips;
        for(int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            PlaySound(item.clipPackageName, item.clipName);
        }
        AudioProxy.Instance.audioClips.Clear();

        var cancelList = AudioProxy.Instance.cancelClips;
        for(int i = 0; i < cancelList.Count; ++i)
        {
            RemoveSound(cancelList[i]);
        }
        AudioProxy.Instance.cancelClips.Clear();

        // The requested track is consumed once and the switch is reset so it isn't replayed every
        // frame.
        if(!string.IsNullOrEmpty(AutoMusicSwitch.toPlayMusic))
        {
            PlayBGMusic(AutoMusicSwitch.toPlayMusic);
            AutoMusicSwitch.toPlayMusic = string.Empty;
        }
    }
    #endregion

    [NoToLua]
    public void RemoveSoundByClip(AudioClip clip)
    {
        for (int i = 0; i < m_SoundList.Count; ++i)
        {
            AudioSource src = m_SoundList[i];
            if (src.clip == clip)
            {
                src.Destroy();
                m_SoundList.RemoveAt(i);
                return;
            }
        }
        for (int i = 0; i < m_NoClearSoundList.Count; ++i)
        {
            AudioSource src = m_NoClearSoundList[i];
            if (src.clip == clip)
            {
                src.Destroy();
                m_NoClearSoundList.RemoveAt(i);
                return;
            }
        }
    }

    [NoToLua]
    public void CleanBeforeChangeScene()
    {
        // Effects are cleared before music; the track named by mCurrentMusicName keeps its cached
        // clip.
        CleanFightSound();
        CleanBGMusic();
    }

    [NoToLua]
    public void CleanFightSound()
    {
        // Pending proxy requests are discarded so LateUpdate won't replay them after the scene
        // change.
        AudioProxy.Instance.audioClips.Clear();
        AudioProxy.Instance.cancelClips.Clear();

        for(int i = 0; i < m_SoundList.Count; i++)
        {
            UnityEngine.Object.DestroyObject(m_SoundList[i]);
        }
        m_SoundList.Clear();

        // Keys are gathered in removeDict and removed after the loop because a Dictionary cannot
        // be changed while being enumerated. Clips still used by a no-clear source are kept, and
        // those sources keep playing; mLoadingFightSounds is not cleared, so loads in flight still
        // play when they arrive.
        foreach(var kv in m_AudioClipList)
        {
            var clip = kv.Value;
            if(CanClear(clip))
            {
                clip.UnloadAudioData();
                removeDict.Push(kv.Key);
            }
        }

        while(removeDict.Count > 0)
        {
            m_AudioClipList.Remove(removeDict.Pop());
        }
    }

    /// <summary>
    /// Linear scan of the no-clear sources comparing clip references; any match keeps the clip
    /// cached.
    /// </summary>
    bool CanClear(AudioClip clip)
    {
        if(m_NoClearSoundList != null && m_NoClearSoundList.Count > 0)
        {
            for(int i = 0; i < m_NoClearSoundList.Count; i++)
            {
                if(m_NoClearSoundList[i].clip == clip)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Scratch stack reused by CleanFightSound; its drain loop leaves it empty between calls.
    /// </summary>
    Stack<string> removeDict = new Stack<string>();

    [NoToLua]
    public void CleanBGMusic()
    {
        // Unloads every cached music clip except the current one; a cache of {A, B} with B current
        // ends as {B}. Playing sources and pending loads in m_LoadingAudioLoopInfo are left alone.
        AudioClip cur = null;

        foreach(var kv in m_MusicClipList)
        {
            var clip = kv.Value;
            if(kv.Key != mCurrentMusicName)
            {
                if(clip != null)
                {
                    clip.UnloadAudioData();
                }
            }
            else
            {
                cur = clip;
            }
        }

        m_MusicClipList.Clear();
        // The current name is added back only when its clip was cached.
        if (cur != null)
        {
            m_MusicClipList.Add(mCurrentMusicName, cur);
        }
    }

    [NoToLua]
    public void PlayRepeatBattleSound(string sound, float continueTime, float interval = 0)
    {
        // Duplicates are allowed; the first play happens on the next Update tick.
        repeatBattleSoundInfoList.Add(new MusicMgr.RepeatBattleSoundInfo(sound, continueTime, interval));
    }

    [NoToLua]
    public void UpdateRepeatBattleSound(float deltaTime)
    {
        // Walks backwards so RemoveAt is safe. First tick: interval 0 starts a looping
        // PlayRepeatSound (cached clips only), anything else a one-shot PlaySound that may load.
        // Later ticks add deltaTime and replay once the gap strictly exceeds a positive interval;
        // the timer resets even if PlaySound drops the request. With continueTime 2.5 and interval
        // 1 at 60 fps, plays land near 0, 1.0 and 2.0 seconds, then the entry is removed. A
        // negative interval plays once with no repeats.
        for (int i = repeatBattleSoundInfoList.Count - 1; i >= 0; i--)
        {
            if (repeatBattleSoundInfoList[i].HasPlayed == false)
            {
                if (repeatBattleSoundInfoList[i].interval == 0)
                {
                    PlayRepeatSound(repeatBattleSoundInfoList[i].soundName);
                }
                else
                {
                    PlaySound(repeatBattleSoundInfoList[i].soundName);
                }
                repeatBattleSoundInfoList[i].HasPlayed = true;
            }
            else
            {
                repeatBattleSoundInfoList[i].TimevalFromFirstPlay += deltaTime;
                repeatBattleSoundInfoList[i].TimevalFromLastPlay += deltaTime;
                
                if (repeatBattleSoundInfoList[i].interval > 0 && repeatBattleSoundInfoList[i].TimevalFromLastPlay > repeatBattleSoundInfoList[i].interval)
                {
                    PlaySound(repeatBattleSoundInfoList[i].soundName);
                    repeatBattleSoundInfoList[i].TimevalFromLastPlay = 0;
                }

                if (repeatBattleSoundInfoList[i].TimevalFromFirstPlay > repeatBattleSoundInfoList[i].continueTime)
                {
                    // Only the looping case needs an explicit stop; RemoveSound stops the first
                    // source whose clip name matches.
                    if (repeatBattleSoundInfoList[i].interval == 0)
                    {
                        RemoveSound(repeatBattleSoundInfoList[i].soundName);
                    }

                    repeatBattleSoundInfoList.RemoveAt(i);
                }
            }
        }
    }
}
