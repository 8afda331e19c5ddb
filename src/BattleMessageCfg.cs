/*
 * Loads on-screen battle text settings once from a JSON text asset and serves them by key. Init
 * parses three arrays (floating-word styles, left-message colours and buff text strings) and fills
 * defaults for missing fields. The Get methods then search those arrays linearly. Reset drops the
 * arrays and clears the flag, so the next Init reloads them; before Init and after Reset, every
 * getter returns null.
 */
using UnityEngine;

public class BattleMessageCfg 
{
	public enum PanelFlywordEventType
	{
		HitFly = 1,				//击飞
		BeHitFly = 2,			//被击飞
		CastBuff = 3,			//释放buff
		PositiveBuff = 4,		//正面BUFF
		NegativeBuff = 5,		//负面buff
		CastSkill = 6,			//释放1个奥义或者120
	}

	public class PanelFlywordCfg
	{
		public int type;			//类型

		public Color color;			//颜色
		public int fontSize;		//文字大小
		/// <summary>
		/// Display time as loaded; defaults to 1000 when the field is missing.
		/// </summary>
		public int time;			//显示时间
	}

	public class LeftMessageCfg
	{
		public int type;			//类型
		public Color color;			//颜色
	}

    public class BuffTextCfg
    {
        public int id;
        public string positiveEffect;
        public string negativeEffect;
        public string cast;
        public string leftKeep;
        public string leftDynamic;
    }

	private static BattleMessageCfg mInstance;
	public static BattleMessageCfg Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new BattleMessageCfg();
			}
			return mInstance;
		}
	}

	PanelFlywordCfg[] panelFlywordCfgs;
	LeftMessageCfg[] leftMessageCfgs;
	BuffTextCfg[] buffTextCfgs;

	/// <summary>
	/// Set only after a full successful parse; a missing asset or an exception leaves it false, so
	/// a later Init tries again.
	/// </summary>
	private bool has_init = false;
	public void Init()
	{
		if(has_init)
			return;
		//加载配置
		TextAsset textAsset = ResMgr.Instance.LoadTextAsset("config", "flyword_cfg.bytes");
		if(textAsset == null)
			return;
		try
		{
			JSONObject jd = new JSONObject(textAsset.text);
			JSONObject flyWordCfg = jd["panel_flyword_cfg"];
			JSONObject leftMessageCfg = jd["left_message_cfg"];
            JSONObject buffText = jd["buff_text"];

			panelFlywordCfgs = new PanelFlywordCfg[flyWordCfg.Count];
			for (int i = 0; i < panelFlywordCfgs.Length; i++)
			{
				panelFlywordCfgs[i] = new PanelFlywordCfg();
				JSONObject jdCfg = flyWordCfg[i];
				// The type field is read unconditionally; every other field falls back to a
				// default of white, font size 20 and time 1000.
				panelFlywordCfgs[i].type = jdCfg["type"].i;
				if(jdCfg.HasField("color"))
				{
					panelFlywordCfgs[i].color = ParseColorValueNoAlpha(jdCfg["color"].str);
				}
				else
					panelFlywordCfgs[i].color = Color.white;

				if(jdCfg.HasField("font_size"))
					panelFlywordCfgs[i].fontSize = jdCfg["font_size"].i;
				else
					panelFlywordCfgs[i].fontSize = 20;
				if(jdCfg.HasField("time"))
					panelFlywordCfgs[i].time = jdCfg["time"].i;
				else
					panelFlywordCfgs[i].time = 1000;
			}

			leftMessageCfgs = new LeftMessageCfg[leftMessageCfg.Count];
			for (int i = 0; i < leftMessageCfgs.Length; i++)
			{
				leftMessageCfgs[i] = new LeftMessageCfg();
				JSONObject jdCfg = leftMessageCfg[i];
				leftMessageCfgs[i].type = jdCfg["type"].i;
				if(jdCfg.HasField("color"))
				{
					leftMessageCfgs[i].color = ParseColorValueNoAlpha(jdCfg["color"].str);
				}
				else
					leftMessageCfgs[i].color = Color.white;
			}


            // Missing text fields become empty strings rather than null.
            buffTextCfgs = new BuffTextCfg[buffText.Count];
            for (int i = 0; i < buffTextCfgs.Length; i++)
            {
                buffTextCfgs[i] = new BuffTextCfg();
                JSONObject jdCfg = buffText[i];
                buffTextCfgs[i].id = jdCfg["id"].i;
                if (jdCfg.HasField("positive_effect"))
                    buffTextCfgs[i].positiveEffect = jdCfg["positive_effect"].str;
                else
                    buffTextCfgs[i].positiveEffect = string.Empty;
                if (jdCfg.HasField("negative_effect"))
                    buffTextCfgs[i].negativeEffect = jdCfg["negative_effect"].str;
                else
                    buffTextCfgs[i].negativeEffect = string.Empty;
                if (jdCfg.HasField("cast"))
                    buffTextCfgs[i].cast = jdCfg["cast"].str;
                else
                    buffTextCfgs[i].cast = string.Empty;

                if (jdCfg.HasField("left_keep"))
                    buffTextCfgs[i].leftKeep = jdCfg["left_keep"].str;
                else
                    buffTextCfgs[i].leftKeep = string.Empty;

                if (jdCfg.HasField("left_dynamic"))
                    buffTextCfgs[i].leftDynamic = jdCfg["left_dynamic"].str;
                else
                    buffTextCfgs[i].leftDynamic = string.Empty;
            }
			
            has_init = true;
		}
		catch(System.Exception ex)
		{
			Log.SE("{0}, {1}", ex.Message, ex.StackTrace);
		}
	}

	public void Reset()
	{
		panelFlywordCfgs = null;
		leftMessageCfgs = null;
        buffTextCfgs = null;
        has_init = false;
	}

	/// <summary>
	/// Returns the first entry whose type matches, so a duplicate type later in the file is never
	/// returned; returns null when nothing is loaded or found.
	/// </summary>
	public PanelFlywordCfg GetPanelFlywordCfg(int type)
	{
		if(panelFlywordCfgs != null)
		{
			for (int i = 0; i < panelFlywordCfgs.Length; i++)
			{
				if(panelFlywordCfgs[i].type == type)
				{
					return panelFlywordCfgs[i];
				}
			}
		}
		return null;
	}

	public LeftMessageCfg GetLeftMessageCfg(int type)
	{
		if(leftMessageCfgs != null)
		{
			for (int i = 0; i < leftMessageCfgs.Length; i++)
			{
				if(leftMessageCfgs[i].type == type)
				{
					return leftMessageCfgs[i];
				}
			}
		}
		return null;
	}

    /// <summary>
    /// Uses the same first-match search as the other getters, keyed on id.
    /// </summary>
    public BuffTextCfg GetBuffTextCfg(int id)
    {
        if (buffTextCfgs != null)
        {
            for (int i = 0; i < buffTextCfgs.Length; i++)
            {
                if (buffTextCfgs[i].id == id)
                {
                    return buffTextCfgs[i];
                }
            }
        }
        return null;
    }


	/// <summary>
	/// Reads the first six characters as red, green and blue hex pairs and always sets alpha to 1.
	/// For example, "FF8000" gives (1, 0.502, 0, 1). A shorter string throws, which aborts Init
	/// through its catch.
	/// </summary>
	private Color ParseColorValueNoAlpha(string str)
	{
		return new Color 
			(
				System.Convert.ToInt32(str.Substring(0, 2), 16) / 255.0f,
				System.Convert.ToInt32(str.Substring(2, 2), 16) / 255.0f,
				System.Convert.ToInt32(str.Substring(4, 2), 16) / 255.0f,
				1.0f
			);
	}
}
