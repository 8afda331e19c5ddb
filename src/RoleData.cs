/*
 * Parses a role's JSON description into model, animation and AI settings. It also declares the
 * types for those settings and for skill action frames. The constructor walks the "model" and
 * "animation" arrays in order, then reads one "ai" object and rescales its raw numbers. The skill
 * and role action lists start empty and are not filled by the constructor.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RoleData
{
    public List<ModelData> model_data = new List<ModelData>();
    public List<AnimationData> animation_data = new List<AnimationData>();
    public AIData ai_data = new AIData();
    public List<SkillData> skill_data = new List<SkillData>();
    public List<RoleActionData> role_action_data = new List<RoleActionData>();

    public RoleData(JSONObject json)
    {
        JSONObject js_model = json["model"];
        for (int i = 0; i < js_model.Count; i++)
        {
            ModelData md = new ModelData();
            md.key = js_model[i]["key"].str;
            // Each model entry must carry a "model" array with at least two strings; only the
            // first two are kept.
            md.model = new string[2];
            md.model[0] = js_model[i]["model"][0].str;
            md.model[1] = js_model[i]["model"][1].str;
            md.texture = js_model[i]["texture"].str;
            model_data.Add(md);
        }

        JSONObject js_animation = json["animation"];
        for (int i = 0; i < js_animation.Count; i++)
        {
            AnimationData ad = new AnimationData();
            // The id is read as a JSON number and truncated to int.
            ad.id = (int)js_animation[i]["id"].n;
            ad.key = js_animation[i]["key"].str;
            ad.name = js_animation[i]["name"].str;
            animation_data.Add(ad);
        }

        JSONObject js_ai = json["ai"];
        // attack_cd is kept unscaled and truncated to a whole number, unlike the fields below.
        ai_data.attack_cd = (int)js_ai["attack_cd"].n;
        // Distances and speeds are divided by 100 and times by 1000. For example, move_distance
        // 250 becomes 2.5 and move_time 500 becomes 0.5.
        ai_data.move_distance = (float)js_ai["move_distance"].f / 100;
        ai_data.move_time = (float)js_ai["move_time"].f / 1000;
        ai_data.jump_distance = (float)js_ai["jump_distance"].f / 100;
        ai_data.jump_time = (float)js_ai["jump_time"].f / 1000;
        ai_data.jump_speed = (float)js_ai["jump_speed"].f / 100;
        ai_data.down_speed = (float)js_ai["down_speed"].f / 100;
        ai_data.warning_distance = (float)js_ai["warning_distance"].f / 100;
    }
}

public class ModelData
{
    public string key;
    public string[] model;
    public string texture;
}

public class AnimationData
{
    public int id;
    public string key;
    public string name;
}

public class AIData
{
    /// <summary>
    /// The RoleData constructor does not set ai_cd.
    /// </summary>
    public float ai_cd;
    public float attack_cd;
    public float move_distance;
    public float move_time;
    public float jump_distance;
    public float jump_time;
    public float jump_speed;
    public float down_speed;
    public float warning_distance;

    public float random_ai_cd
    {
        get
        {
            // Random.Range with floats returns a value from -0.2 to 0.2, so the result lies
            // between 0.8 and 1.2 times ai_cd. For example, ai_cd 2 gives 1.6 to 2.4. Each read
            // rolls a new value.
            return ai_cd * (1 + UnityEngine.Random.Range(-0.2f, 0.2f));
        }
    }
}

public class RoleActionData
{
    public int id;
    public int action_sequence;

    public Vector2 time;
    public float pause;
    public float speed;
    public float fade_shape_duration;
    public float fade_shape_interval;
    public int pabody;
    public int[] effect_id;
    public int hit_effect_id;
    public string voice;
    public string hit_sound;
    public string skill_sound;

    public string behit_animation;
    public int behit;
    public float damage_percent;

    public Vector2 range;
    public Vector2 target_position;
    public float target_speed;
    public Vector2 self_position;
    public float self_speed;

    public Vector2 screen_shake;
    public float screen_shake_time;
    public string camera;

    public Vector2 inertia;
    public Vector2 decay;
    public int stiff_time;
    public int stiff_type;
    public float behit_shake_offset;
    public float behit_shake_time;

    public int buff;

    public bool EffectTrigger = false;
    public bool PositionTrigger = false;
    public bool CameraTrigger = false;
    public bool SpeedTrigger = false;
    public bool FrameTrigger = false;
    public bool ScreenShakeTrigger = false;
    public bool ShakeTrigger = false;
    public bool InertiaTrigger = false;
    public bool SoundTrigger = false;
    public bool SkillSoundTrigger = false;
    public UnityEngine.AnimationClip CameraClip = null;

    public List<float[]> TimeList = new List<float[]>();    // 播放顺序
}
