/*
 * Holds per-page avatar display settings loaded once from the avatarsize.bytes config asset and
 * applies them to GameObjects. The lazy Instance getter creates the object and runs Init, which
 * fills a page-to-avatar table of scale and offset pairs and a name-to-yaw table. The Set methods
 * look up the avatar name, fall back to the "default" entry, and otherwise use identity scale,
 * zero offset or zero yaw. SetAvatarOffsetPosition also moves the shared hero-show platform from a
 * page's "platform" entry and switches the hero shadow and camera bloom by graphic level.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarSizeData
{
    /// <summary>
    /// Created on first access to Instance; Init runs only then, so the config is not read again
    /// afterwards.
    /// </summary>
    private static AvatarSizeData s_Instance;

    /// <summary>
    /// Page ID to avatar name to scale and offset; the names "default" and "platform" are read as
    /// the fallback entry and the platform position.
    /// </summary>
    private Dictionary<int, Dictionary<string, stAvatarData>> mAvatarSizeDict = new Dictionary<int, Dictionary<string, stAvatarData>>();

    /// <summary>
    /// Yaw in degrees per avatar name, with "default" as the fallback key.
    /// </summary>
    private Dictionary<string, int> mAvatarRotation = new Dictionary<string,int>();

    private struct stAvatarData
    {
        public Vector3 scale;
        public Vector3 offsetPos;
        public stAvatarData(Vector3 scale, Vector3 offsetPos)
        {
            this.scale = scale;
            this.offsetPos = offsetPos;
        }
    }

    public static AvatarSizeData Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AvatarSizeData();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    void Init()
    {
        TextAsset asset = ResMgr.Instance.LoadTextAsset("config", "avatarsize.bytes");
        // When the asset is not found both tables stay empty, so every lookup returns identity
        // scale, zero offset and zero yaw.
        if (asset != null)
        {
          
            JSONObject json = new JSONObject(asset.text);
            this.mAvatarSizeDict.Clear();

            List<string> keys = json.keys;
            // create dictionary
            for (int i = 0; i < keys.Count; i++)
            {
                int pageId = 0;
                // Top-level keys that are not integers, such as "rotation", are skipped here and
                // read separately below.
                if (!int.TryParse(keys[i], out pageId)) { continue; }
                JSONObject jsonPage = json.GetField(keys[i]);

                List<string> avatar_keys = jsonPage.keys;
                Dictionary<string, stAvatarData> data = new Dictionary<string, stAvatarData>(avatar_keys.Count);

                for (int j = 0; j < avatar_keys.Count; j++)
                {
                    string avatarName = avatar_keys[j];
                    string avatarValue = jsonPage.GetField(avatarName).str;
                    // A value "A|B" gives scale A and offset B; a value with no '|' gives scale A
                    // and zero offset; parts after the second are ignored.
                    string[] values = avatarValue.Split('|');
                    Vector3 scale = Vector3.one;
                    Vector3 offsetPos = Vector3.zero;

                    if (values.Length > 1)
                    {
                        scale = StringUtil.convertVector3(values[0]);
                        offsetPos = StringUtil.convertVector3(values[1]);
                    }
                    else if (values.Length > 0)
                        scale = StringUtil.convertVector3(values[0]);
                    stAvatarData avatarData = new stAvatarData(scale, offsetPos);
                    data.Add(avatarName, avatarData);
                }
                // Add throws if two page keys parse to the same number, such as "7" and "07".
                this.mAvatarSizeDict.Add(pageId, data);
            }

            mAvatarRotation.Clear();
            if(json.HasField("rotation"))
            {
                JSONObject jsonRations = json["rotation"];
                for(int i=0;i<jsonRations.keys.Count;i++)
                {
                    mAvatarRotation.Add(jsonRations.keys[i], (int)jsonRations[jsonRations.keys[i]].i);
                }
            }
        }
    }

    // set avatar rotation
    public void SetAvatarRotation(string name, GameObject go)
    {
        if (go == null) return;
        int rotation = 0;
        if (mAvatarRotation.ContainsKey(name))
        {
            rotation = mAvatarRotation[name];
        }
        else if (mAvatarRotation.ContainsKey("default"))
        {
            rotation = mAvatarRotation["default"];
        }
        // Yaw is written as world euler angles with X and Z forced to 0.
        go.transform.eulerAngles = new Vector3(0, rotation, 0);
    }
    

    // set avatar local scale
    public void SetAvatarScale(int pageId, string avatarName, GameObject avatarGo)
    {
        if (avatarGo == null)
            return;
        Vector3 scale = GetAvatarSize(pageId, avatarName);
        // On these two hero-show pages the configured scale is further multiplied by the platform
        // size, so a config scale of 1 and a platform size of 2 give 2.
        if (pageId == UIPageID.ChooseHeroAnima || pageId == UIPageID.PVE_Heros)
            scale *= UIGameObjectPool.s_HeroShowPlatSize;
        avatarGo.transform.localScale = scale;
    }

    // set avatar local position
    public void SetAvatarOffsetPosition(int pageId, string avatarName, GameObject avatarGo)
    {
        if (avatarGo == null)
            return;
        Vector3 offsetPos = GetAvatarOffsetPos(pageId, avatarName);
        avatarGo.transform.localPosition = offsetPos;
        Vector3 platformPos = GetPlatformPos(pageId);
        UnityStandardAssets.ImageEffects.BloomOptimized cameraBlur = UIGameObjectPool.HeroShowCam.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>();
        // The platform moves only when the page has a "platform" entry with a nonzero offset; a
        // zero offset leaves it where it is.
        if (UIGameObjectPool.s_HeroShowPlatform != null && platformPos != Vector3.zero)
        {
            UIGameObjectPool.s_HeroShowPlatform.localPosition = platformPos;
        }
        // Graphic level 2 turns the hero shadow and bloom off; every other level turns both on.
        if (GameSettings.Instance.GraphicLevel != 2)
        {
            if (UIGameObjectPool.HeroShadow)
            {
                UIGameObjectPool.HeroShadow.SetActive(true);
            }
            if (cameraBlur)
            {
                cameraBlur.enabled = true;
            }
        }
        else
        {
            if (UIGameObjectPool.HeroShadow)
            {
                UIGameObjectPool.HeroShadow.SetActive(false);
            }
            if (cameraBlur)
            {
                cameraBlur.enabled = false;
            }
        }
    }

    /// <summary>
    /// Lookup order is the exact avatar name, then the page's "default" entry, then Vector3.one
    /// when the page or both entries are absent.
    /// </summary>
    Vector3 GetAvatarSize(int pageId, string avatarName)
    {
        Vector3 scale = Vector3.one;
        Dictionary<string, stAvatarData> data;
        if (mAvatarSizeDict.TryGetValue(pageId, out data))
        {
            if (data.ContainsKey(avatarName))
            {
                stAvatarData avatarData = data[avatarName];
                scale = avatarData.scale;
            }
            else if (data.ContainsKey("default"))
            {
                scale = data["default"].scale;
            }
        }
        return scale;
    }

    Vector3 GetAvatarOffsetPos(int pageId, string avatarName)
    {
        Vector3 pos = Vector3.zero;
        Dictionary<string, stAvatarData> data;
        if (mAvatarSizeDict.TryGetValue(pageId, out data))
        {
            if (data.ContainsKey(avatarName))
            {
                stAvatarData avatarData = data[avatarName];
                pos = avatarData.offsetPos;
            }
            else if (data.ContainsKey("default"))
            {
                pos = data["default"].offsetPos;
            }
        }
        return pos;
    }

    /// <summary>
    /// Only the offset half of the "platform" entry is used; its scale is ignored.
    /// </summary>
    Vector3 GetPlatformPos(int pageId)
    {
        Vector3 pos = Vector3.zero;
        Dictionary<string, stAvatarData> data;
        if (mAvatarSizeDict.TryGetValue(pageId, out data) && data.ContainsKey("platform"))
        {
            pos = data["platform"].offsetPos;
        }
        return pos;
    }
}
