/*
 * Keeps a frame event's parameters as raw strings and looks them up on demand, either by position
 * or by a case-insensitive key before '=' or ':'. Lookups end in GetStr and, for numbers, in
 * ToNumber, so a missing or unreadable value becomes an empty string or 0. The Create methods read
 * named parameters into infos.
 */
using System;

/// <summary>
/// One frame event of a skill's action (from the action event table): the frame it fires on, its
/// type and its parameters, each written "key=value" (or just a value). The attack, move and
/// camera events build their info from the parameters named after the info's fields; the attack
/// info is built once and shared by every use until ClearRunningData.
/// </summary>
public class SkillActionFrameEvent
{
    public int actionFrame;
    public SkillActionFrameEventType eventType;
    public string name;
    public string[] paramerters = new string[0];

    private int m_SkillId;
    private SkillActionAttackInfo m_AttackInfo;

    public SkillActionFrameEvent(int skillId)
    {
        m_SkillId = skillId;
    }

    public int ParamCount
    {
        get { return paramerters == null ? 0 : paramerters.Length; }
    }

    public string GetStr(int index)
    {
        if (index < 0 || index >= ParamCount)
        {
            return string.Empty;
        }
        string param = paramerters[index];
        // With no separator the whole text is the value, so by index "3" gives "3" and "speed=2.5"
        // gives "2.5". Out-of-range indices give an empty string.
        int sep = Separator(param);
        return (sep < 0 ? param : param.Substring(sep + 1)).Trim();
    }

    public string GetStr(string key)
    {
        for (int i = 0; i < ParamCount; i++)
        {
            string param = paramerters[i];
            int sep = Separator(param);
            // sep > 0 means a parameter needs a key before its separator to match. Keys are
            // trimmed and compared ignoring case, and the first match wins when a key repeats.
            if (sep > 0 && string.Equals(param.Substring(0, sep).Trim(), key, StringComparison.OrdinalIgnoreCase))
            {
                return param.Substring(sep + 1).Trim();
            }
        }
        return string.Empty;
    }

    public float GetN(int index)
    {
        return ToNumber(GetStr(index));
    }

    public float GetN(string key)
    {
        return ToNumber(GetStr(key));
    }

    public SkillActionAttackInfo CreateAttackInfo()
    {
        if (m_AttackInfo == null)
        {
            SkillActionAttackInfo info = new SkillActionAttackInfo();
            // Values pass through float and are truncated by the int cast, so "2.9" becomes 2 and
            // a missing key becomes 0.
            info.rangeType = (SkillRangeType)(int)GetN("rangetype");
            info.rangeX = GetN("rangex");
            info.rangeY = GetN("rangey");
            info.rangeZ = GetN("rangez");
            info.rangeOffsetX = GetN("rangeoffsetx");
            info.rangeOffsetY = GetN("rangeoffsety");
            // Flags are true for any non-zero number, such as "1" or "0.5". An absent or
            // unparsable value means false.
            info.normalizeRangeDir = GetN("normalizerangedir") != 0f;
            info.focusTargetOnly = GetN("focustargetonly") != 0f;
            info.reselectTarget = GetN("reselecttarget") != 0f;
            info.bulletID = (int)GetN("bulletid");
            info.hitEffect = (int)GetN("hiteffect");
            info.hitSound = GetStr("hitsound");
            info.buffID = (int)GetN("buffid");
            // Number returns 1 when the key is absent or its value is blank. A present but
            // unparsable value still yields 0.
            info.damagePercent = Number("damagepercent", 1f);
            info.hitrate = GetN("hitrate");
            // Clamped to at least 1, so a missing count (0) or a negative one still hits once.
            info.multiHitCount = Math.Max(1, (int)GetN("multihitcount"));
            info.multiHitIntervalTime = GetN("multihitintervaltime");
            info.repeatCount = Math.Max(1, (int)GetN("repeatcount"));
            info.repeatIntervalFrame = (int)GetN("repeatintervalframe");
            info.targetInterval = (int)GetN("targetinterval");
            info.HitLevel = (int)GetN("hitlevel");
            info.stiffTime = GetN("stifftime");
            info.hoverTime = GetN("hovertime");
            info.targetMoveBack = GetN("targetmoveback");
            info.targetMoveUp = GetN("targetmoveup");
            m_AttackInfo = info;
        }
        return m_AttackInfo;
    }

    public SkillActionMoveInfo CreateMoveInfo()
    {
        // Unlike the attack info, this is built afresh on every call, so it always reflects the
        // current parameters.
        SkillActionMoveInfo info = new SkillActionMoveInfo();
        info.followOffsetX = GetN("followoffsetx");
        info.followOffsetY = GetN("followoffsety");
        info.targetOffsetX = GetN("targetoffsetx");
        info.targetOffsetY = GetN("targetoffsety");
        info.selfOffsetX = GetN("selfoffsetx");
        info.selfOffsetY = GetN("selfoffsety");
        info.time = GetN("time");
        info.speed = GetN("speed");
        return info;
    }

    public SkillActionCameraInfo CreateCameraInfo()
    {
        SkillActionCameraInfo info = new SkillActionCameraInfo();
        info.looktype = (int)GetN("looktype");
        info.lookoffsetx = GetN("lookoffsetx");
        info.lookoffsety = GetN("lookoffsety");
        info.distance = GetN("distance");
        info.offsetx = GetN("offsetx");
        info.offsety = GetN("offsety");
        info.fov = GetN("fov");
        info.followSpeedRate = Number("followspeedrate", 1f);
        info.moveMode = (int)GetN("movemode");
        info.time = GetN("time");
        return info;
    }

    /// <summary>
    /// Forgets the shared attack info, so the next use builds it afresh.
    /// </summary>
    public void ClearRunningData()
    {
        m_AttackInfo = null;
    }

    public void Dispose()
    {
        // After this ParamCount is 0, so every lookup returns empty or 0, and a later
        // CreateAttackInfo builds an info from defaults only.
        m_AttackInfo = null;
        paramerters = null;
    }

    public override string ToString()
    {
        // Gives the frame, the event type as its number, then the raw parameters joined by commas.
        return string.Format("{0},{1} : {2}", actionFrame, (int)eventType, paramerters == null ? string.Empty : string.Join(",", paramerters));
    }

    private float Number(string key, float missing)
    {
        string value = GetStr(key);
        return string.IsNullOrEmpty(value) ? missing : ToNumber(value);
    }

    private static int Separator(string param)
    {
        if (param == null)
        {
            return -1;
        }
        int sep = param.IndexOf('=');
        // '=' takes priority over ':' anywhere in the text, so "a:b=c" splits at index 3 into key
        // "a:b" and value "c".
        return sep >= 0 ? sep : param.IndexOf(':');
    }

    private static float ToNumber(string value)
    {
        float n;
        // Parsing uses the invariant culture, so "1.5" reads as 1.5 whatever the device locale.
        // Failure gives 0.
        return float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n) ? n : 0f;
    }
}
