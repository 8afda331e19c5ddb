/*
 * Keeps the player's audio and graphics preferences in one shared instance that is created and
 * loaded from PlayerPrefs on first access. Each property setter compares the new value with the
 * stored one and raises a changed flag only on a real change. Save then writes PlayerPrefs only
 * when that flag is set, and clears it. Setting GraphicLevel also applies the matching Unity
 * quality level, toggles bloom under the "CameraContainer" object and refreshes shadow lighting.
 * It rejects levels that the current handheld device class does not allow. Load routes the stored
 * level through that setter so the engine state matches it, then clears the changed flag.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class GameSettings 
{
    public const int GraphicLevelLow = 0;
    public const int GraphicLevelMiddle = 1;
    public const int GraphicLevelHigh = 2;

    public const int ScreenType4_3 = 1;
    public const int ScreenType16_9 = 2;
    public const int ScreenTypeOther = 3;

    private static GameSettings s_Instance;
    public static GameSettings Instance
    {
        get
        {
            // The first access both creates and loads, so callers never see unloaded defaults
            // through Instance.
            if ( s_Instance == null )
            {
                s_Instance = new GameSettings();
                s_Instance.Load();
            }
            return s_Instance;
        }
    }

    private bool mbSettingChanged = false;
    private bool mbLoaded = false;

    private bool mbMusicMute = false;
    private bool mbSoundMute = false;
    private int mMusicVolume = 60;
    private int mSoundVolume = 60;

    /// <summary>
    /// Starts at -1 so the first valid level set by Load always differs and gets applied; if Load's
    /// level is rejected, it stays -1.
    /// </summary>
    private int mGraphicLevel = -1;

    public int ScreenType
    {
        get
        {
            // Compares height divided by width exactly as floats, so orientation matters. Height
            // 768 and width 1024 give 0.75 (4:3), and height 1080 and width 1920 give 0.5625
            // (16:9). A portrait screen 1920 high and 1080 wide gives about 1.78 and falls to
            // Other.
            if (Screen.height * 1.0f / Screen.width == 3.0f / 4)
            {
                return ScreenType4_3;
            }
            else if (Screen.height * 1.0f / Screen.width == 0.5625f)
            {
                return ScreenType16_9;
            }
            else
            {
                return ScreenTypeOther;
            }
        }
    }


    public bool MusicMute
    {
        get
        {
            return mbMusicMute;
        }
        set
        {
            if ( mbMusicMute != value )
            {
                mbMusicMute = value;
                mbSettingChanged = true;
            }
        }
    }

    public bool SoundMute
    {
        get
        {
            return mbSoundMute;
        }
        set
        {
            if ( mbSoundMute != value )
            {
                mbSoundMute = value;
                mbSettingChanged = true;
            }
        }
    }

    public float MusicVolume
    {
        get
        {
            return mMusicVolume / 100.0f;
        }
        set
        {
            // Volumes are stored as whole percents: setting 0.555 truncates to 55 and reads back
            // as 0.55, and a change smaller than one percent does not mark the settings changed.
            if ( mMusicVolume != (int)(value * 100) )
            {
                mMusicVolume = (int)(value * 100);
                mbSettingChanged = true;
            }
        }
    }

    public float SoundVolume
    {
        get
        {
            return mSoundVolume / 100.0f;
        }
        set
        {
            if ( mSoundVolume != (int)(value * 100) )
            {
                mSoundVolume = (int)(value * 100);
                mbSettingChanged = true;
            }
        }
    }

    public int GraphicLevel
    {
        get
        {
            return mGraphicLevel;
        }
        set
        {
            // An invalid level leaves every field and engine setting untouched and raises no
            // error.
            if ( mGraphicLevel != value && IsGraphicLevelValid(value) )
            {
                mGraphicLevel = value;
                mbSettingChanged = true;
                if (mGraphicLevel == GraphicLevelLow)
                {
                    // Low, middle and high map to quality indices 2, 3 and 4; the second argument
                    // also applies the expensive changes immediately.
                    QualitySettings.SetQualityLevel(2, true);
                }
                else if (mGraphicLevel == GraphicLevelMiddle)
                {
                    QualitySettings.SetQualityLevel(3, true);
                }
                else if (mGraphicLevel == GraphicLevelHigh)
                {
                    QualitySettings.SetQualityLevel(4, true);
                }

                GameObject container = GameObject.Find("CameraContainer");
                if (container != null)
                {
                    BloomOptimized bloom = container.GetComponentInChildren<BloomOptimized>();
                    if (bloom != null)
                    {
                        // Bloom runs only at the high level; if the container or the component is
                        // absent, the level still changes without touching bloom.
                        bloom.enabled = mGraphicLevel == GraphicLevelHigh;
                    }
                }

                UIUtility.SetShadownLightByQuality(null);
            }
        }
    }

    protected GameSettings()
    {

    }

    public void Load()
    {
        if( !mbLoaded )
        {
            int val=PlayerPrefs.GetInt("musicMute", 0);
            mbMusicMute = val == 1;

            val=PlayerPrefs.GetInt("soundMute", 0);
            mbSoundMute = val == 1;

            mMusicVolume = PlayerPrefs.GetInt("musicVolume", 60);
            mSoundVolume = PlayerPrefs.GetInt("soundVolume", 60);

            // With no stored value, the default is the device state enum value minus one; a stored
            // value is still checked by IsGraphicLevelValid inside the setter.
            if (!PlayerPrefs.HasKey("graphicLevel"))
            {
                GraphicLevel = (int)DeviceInfo.m_DeviceState - 1;
            }
            else
            {
                val = PlayerPrefs.GetInt("graphicLevel", 0);
                GraphicLevel = val;
            }

            mbLoaded = true;
            // Cleared after loading because the GraphicLevel setter above has just marked the
            // settings as changed.
            mbSettingChanged = false;
        }
    }

    public void Save()
    {
        // Write failures are only logged; the flag is cleared regardless, so a failed save is not
        // retried by a later Save unless another setting changes.
        if( mbSettingChanged )
        {
            try
            {
                PlayerPrefs.SetInt( "musicMute", mbMusicMute ? 1 : 0 );
                PlayerPrefs.SetInt( "soundMute", mbSoundMute ? 1 : 0);
                PlayerPrefs.SetInt( "musicVolume", mMusicVolume );
                PlayerPrefs.SetInt( "soundVolume", mSoundVolume);
                PlayerPrefs.SetInt("graphicLevel", mGraphicLevel);
            }
            catch( Exception e )
            {
                Log.d( "GameSettings: {0}", e.Message );
            }
            mbSettingChanged = false;
        }
    }
    private bool IsGraphicLevelValid(int level)
    {
        // Non-handheld devices and good handhelds accept any level, normal handhelds are capped at
        // middle, and every other device state is capped at low. For example, level 2 on a normal
        // handheld returns false.
        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            if (DeviceInfo.m_DeviceState == DeviceInfo.eDeviceState.GOOD_DEVICE)
            {
                return true;
            }
            else if (DeviceInfo.m_DeviceState == DeviceInfo.eDeviceState.NORMAL_DEVICE)
            {
                return level <= GraphicLevelMiddle;
            }
            else
            {
                return level <= GraphicLevelLow;
            }
        }
        else
        {
            return true;
        }
    }
}
