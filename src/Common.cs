/*
 * Static helpers shared by the game: preload lists, shaders looked up once, recursive walkers that
 * rewrite shaders and layers over a transform hierarchy, child attachment, an unscaled-time wait,
 * an insertion sort and one-shot sound playback through a cached AudioListener. Each walker
 * returns on a null root and handles a node's children before the node itself. The string layer
 * overloads turn names into indices with LayerMask.NameToLayer and then share the private
 * Transform recursions with the int overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Common
{
     //预加载所需数据
     public static List<int> s_Effects = new List<int>();
     public static List<int> s_Secondactors = new List<int>();
     public static List<int> s_Buffs = new List<int>();
     public static List<string> s_Sounds = new List<string>();
     public static List<string> s_Prefabs = new List<string>();
     public static List<string> s_FbxAnims = new List<string>();
     /// <summary>
     /// Clears the six lists in place, so anyone holding a reference to them sees them empty rather
     /// than replaced.
     /// </summary>
     public static void CleanPreloadContain()
     {
          s_Effects.Clear();
          s_Secondactors.Clear();
          s_Buffs.Clear();
          s_Sounds.Clear();
          s_Prefabs.Clear();
          s_FbxAnims.Clear();
     }

     /// <summary>
     /// These run Shader.Find once, when Common is first used; a shader that is not found leaves
     /// its field null.
     /// </summary>
     public static Shader shaderTexture = Shader.Find("Mobile/Unlit (Supports Lightmap)");
     public static Shader shaderProjector = Shader.Find("Projector/Multiply");
     public static Shader shaderDoubleRim = Shader.Find("GOD/DoubleRim");
     public static Shader shaderDoubleRimRed = Shader.Find("GOD/DoubleRimRed");
     public static Shader shaderDoubleRimRedEx = Shader.Find("GOD/DoubleRimRedEx");
     public static Shader shagerCustomFog = Shader.Find("GOD/CustomFog");

     //资源映射表压缩包名称
     public static string s_AssetsMappingPkgName = "assetsmapping.ab";

     /// <summary>
     /// 更新模型材质,如果为真，为模型使用shaderTexture
     /// </summary>
     /// <param name="trans"></param>
     public static void RefreshModel(Transform trans, bool useSpecShader = false)
     {
          if (trans == null)
          {
               return;
          }
          // 刷新所有孩子节点
          for (int i = 0; i < trans.childCount; ++i)
          {
               RefreshModel(trans.GetChild(i), useSpecShader);
          }
          Shader shader;
          // Without useSpecShader each material's shader is looked up again by its own name and
          // reassigned; with it, every material gets shaderTexture. The if (shader) check keeps
          // the current shader when the lookup gives null.
          Renderer r = trans.GetComponent<Renderer>();
          if (r != null)
          {
               // Reading r.materials gives this renderer its own material instances, so these
               // changes do not reach materials shared with other renderers.
               foreach (Material m in r.materials)
               {
                    if (m != null)
                    {
                         if (useSpecShader) Log.W("[ refreshModel ]r:{0}, m:{1}, old shader:{2}, shader:{3}.", r, m, m.shader, shaderTexture);
                         shader = (!useSpecShader) ? Shader.Find(m.shader.name) : shaderTexture;

                         if (shader)
                         {
                              m.shader = shader;
                         }
                    }
               }
          }
     }

     /// <summary>
     /// 设置对象层
     /// </summary>
     /// <param name="go"></param>
     /// <param name="layerName"></param>
     public static void SetGameObjectLayer(GameObject go, string layerName)
     {
          if (go == null)
          {
               return;
          }
          // NameToLayer gives a layer index, not a bit mask, and -1 for an unknown name; the
          // implicit int-to-LayerMask conversion picks the private Transform overload.
          LayerMask mask = LayerMask.NameToLayer(layerName);
          SetGameObjectLayer(go.transform, mask);
     }

     /// <summary>
     /// 如果一个对象层是fromLayer，则把他改成toLayer
     /// </summary>
     /// <param name="go"></param>
     /// <param name="fromLayer"></param>
     /// <param name="toLayer"></param>
     public static void SetGameObjectLayerFrom(GameObject go, string fromLayer, string toLayer)
     {
          if (go == null)
          {
               return;
          }
          LayerMask mask = LayerMask.NameToLayer(fromLayer);
          LayerMask mask2 = LayerMask.NameToLayer(toLayer);
          SetGameObjectLayerFrom(go.transform, mask, mask2);
     }

     public static void SetGameObjectLayer(GameObject go, int layer)
     {
          if (go == null)
          {
               return;
          }
          // Children go through the private Transform overload by the same implicit conversion, so
          // the whole subtree ends on layer.
          for (int i = 0; i < go.transform.childCount; ++i)
          {
               SetGameObjectLayer(go.transform.GetChild(i), layer);
          }
          go.layer = layer;
     }

     public static void SetGameObjectLayerExcept(Transform t, int layer, int exceptLayerMask)
     {
          if (t == null)
          {
               return;
          }
          // A zero mask turns the exclusion off. Otherwise a node whose layer bit is set is
          // skipped with its whole subtree: layer 5 gives 1 << 5 = 32, and a mask of 32 returns
          // here before any child is visited.
          if (exceptLayerMask != 0)
          {
               int curLayerMask = 1 << t.gameObject.layer;
               if ((curLayerMask & exceptLayerMask) != 0)
               {
                    return;
               }
          }
          for (int i = 0; i < t.childCount; ++i)
          {
               SetGameObjectLayerExcept(t.GetChild(i), layer, exceptLayerMask);
          }
          t.gameObject.layer = layer;
     }

     public static void SetGameObjectLayerFrom(GameObject go, int fromLayer, int toLayer)
     {
          if (go == null)
          {
               return;
          }
          for (int i = 0; i < go.transform.childCount; ++i)
          {
               SetGameObjectLayerFrom(go.transform.GetChild(i), fromLayer, toLayer);
          }
          // Only exact matches change: with fromLayer 8 and toLayer 9, nodes on 8 move to 9, while
          // the walk still descends through nodes on any layer.
          if (go.layer == fromLayer)
          {
               go.layer = toLayer;
          }
     }

     private static void SetGameObjectLayer(Transform trans, LayerMask mask)
     {
          if (trans == null)
          {
               return;
          }
          for (int i = 0; i < trans.childCount; ++i)
          {
               SetGameObjectLayer(trans.GetChild(i), mask);
          }
          trans.gameObject.layer = mask;
     }

     private static void SetGameObjectLayerFrom(Transform trans, LayerMask fromLayer, LayerMask toLayer)
     {
          if (trans == null)
          {
               return;
          }
          for (int i = 0; i < trans.childCount; ++i)
          {
               SetGameObjectLayerFrom(trans.GetChild(i), fromLayer, toLayer);
          }
          if (trans.gameObject.layer == fromLayer)
          {
               trans.gameObject.layer = toLayer;
          }
     }

     public static GameObject AddChild(GameObject parent, GameObject prefab, bool resetPosition = false, bool instantiate = true)
     {
          // With instantiate false the given object itself is moved and returned; with a null
          // parent it comes back unparented.
          GameObject go = (instantiate) ? (GameObject)GameObject.Instantiate(prefab) : prefab;
          if (go != null && parent != null)
          {
               Transform t = go.transform;
               // SetParent without a second argument keeps the world position, so only
               // resetPosition zeroes the local offset and rotation.
               t.SetParent(parent.transform);
               if (resetPosition)
               {
                    t.localPosition = Vector3.zero;
                    t.localRotation = Quaternion.identity;
               }
               // Scale is reset to one whatever resetPosition says, and only this root takes the
               // parent's layer; its children keep theirs.
               t.localScale = Vector3.one;
               go.layer = parent.layer;
          }
          return go;
     }

     /// <summary>
     /// Wait for seconds that ignore time scale.
     /// </summary>
     /// <param name="time">Wait Time</param>
     public static IEnumerator WaitForUnscaleTime(float time)
     {
          // Each yield waits one frame and the unscaled delta is added afterwards, so
          // Time.timeScale 0 does not stall it; a time of 0 yields nothing, and 0.1 at 60 fps
          // takes about six frames.
          for (float waitTime = 0f; waitTime < time; waitTime += Time.unscaledDeltaTime)
          {
               yield return 1;
          }
     }

     public static bool GetActive(UnityEngine.Behaviour mb)
     {
          // The Unity object bool check makes a destroyed component count as inactive, just like a
          // disabled one or one on an inactive object.
          return (mb && mb.enabled && mb.gameObject.activeInHierarchy);
     }
     static private AudioSource PlaySound(AudioClip clip)
     {
          return PlaySound(clip, 1f, 1f);
     }

     static private AudioSource PlaySound(AudioClip clip, float volume)
     {
          return PlaySound(clip, volume, 1f);
     }

     static private AudioSource PlaySound(AudioClip clip, float volume, float pitch)
     {
          // Returns null for a null clip, a volume of 0.01 or less, or when no listener can be
          // found or created.
          if (clip != null && volume > 0.01f)
          {
               // The cached listener is reused while active; otherwise the first active
               // AudioListener is taken, and failing that one is added to the main camera or else
               // to any camera.
               if (mListener == null || !GetActive(mListener))
               {
                    AudioListener[] listeners = UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];

                    if (listeners != null)
                    {
                         for (int i = 0; i < listeners.Length; ++i)
                         {
                              if (GetActive(listeners[i]))
                              {
                                   mListener = listeners[i];
                                   break;
                              }
                         }
                    }

                    if (mListener == null)
                    {
                         Camera cam = Camera.main;
                         if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
                         if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
                    }
               }

               if (mListener != null && mListener.enabled && GetActive(mListener))
               {
                    AudioSource source = mListener.GetComponent<AudioSource>();
                    // One AudioSource on the listener's object serves every call, so the pitch set
                    // here stays for later sounds, while PlayOneShot lets clips overlap.
                    if (source == null) source = mListener.gameObject.AddComponent<AudioSource>();

                    source.pitch = pitch;
                    source.PlayOneShot(clip, volume);
                    return source;
               }
          }
          return null;
     }

     /// <summary>
     /// Comparison sorting function.
     /// </summary>
     public static void SortList<T>(List<T> list, Comparison<T> comparer)
     {
          // Insertion sort in place: list[0..x) is already sorted and list[x] moves before the
          // first element that compares greater, so equal elements keep their order. [3,1,2]
          // becomes [1,3,2], then [1,2,3].
          for (int x = 1; x < list.Count; ++x)
          {
               for (int y = 0; y < x; ++y)
               {
                    if (comparer(list[y], list[x]) > 0)
                    {
                         list.Insert(y, list[x]);
                         // After Insert the original element sits at x+1, so removing that index
                         // drops the duplicate.
                         list.RemoveAt(x + 1);
                         break;
                    }
               }
          }
     }

     /// <summary>
     /// Shared by all PlaySound calls and checked with GetActive before each reuse.
     /// </summary>
     private static AudioListener mListener = null;
}
