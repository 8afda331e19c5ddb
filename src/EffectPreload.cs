/*
 * Stores a list of effect names and has no runtime behaviour.
 */
using UnityEngine;

public class EffectPreload : MonoBehaviour {
    public string[] PreloadEffects = new string[] { };
    void Start()
    {
        //For 打包时自动加入
    }
}
