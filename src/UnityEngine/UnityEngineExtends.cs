/*
 * Static extension and helper methods for Unity scenes: creating, cloning and parenting
 * GameObjects, switching objects on and off, destroying children, finding children and components
 * by name or type, listing files on disk, vector and color arithmetic, animation and particle
 * speed, layers, render queues and tween setup. The class holds no fields, so each call works only
 * on its arguments and on Unity's scene, Resources and Application APIs or System.IO. Overloads
 * build on each other. The named AddChild variants call the unnamed ones and then set the name,
 * and the animation speed helpers all end in ChangeAnimationClipSpeed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UnityEngine
{
    /// this class defines all the additional/shortcut
    /// methods/properties/operators of Unity's Component
    /// base class, our code can call them directly

    public static class UnityEngineExtends
    {
        // Instantiate extend function
        #region INSTANTIATE
        /// <summary>
        /// GameObject.Instantiate
        /// </summary>
        public static T Instantiate<T>(this T original) where T : UnityEngine.Object
        {
            // Forwards to Unity's Instantiate but keeps the caller's static type, so cloning a
            // component returns the matching component on the copied GameObject without a cast.
            return GameObject.Instantiate(original);
        }


        /// <summary>
        /// Position, Rotation
        /// </summary>
        public static T Instantiate<T>(this T original, Vector3 position, Quaternion rotation) where T : UnityEngine.Object
        {
            // Same as the overload above, but the copy is placed at the given world position and
            // rotation and gets no parent.
            return GameObject.Instantiate(original, position, rotation);
        }

        public static GameObject Clone(string name, GameObject original)
        {
            // The as cast gives null only if Instantiate returns something other than a
            // GameObject. Renaming replaces the name Unity gives copies, which is the original's
            // name with a (Clone) suffix.
            var go = GameObject.Instantiate(original) as GameObject;
            go.name = name;
            return go;
        }

        public static GameObject Clone(string resourcePath)
        {
            // Loads a prefab by a path relative to a Resources folder, without a file extension,
            // and clones it through the generic extension above. Load returns UnityEngine.Object,
            // so the clone is cast back to GameObject.
            return Resources.Load(resourcePath, typeof(GameObject)).Instantiate() as GameObject;
        }

        public static GameObject Clone(string name, string resourcePath)
        {
            // The name is applied after loading, so the scene name can differ from the prefab
            // path, e.g. loading "UI/Button" and naming the copy "OkButton".
            var go = Clone(resourcePath);
            go.name = name;
            return go;
        }
        #endregion
        #region GAMEOBJECT CONSTRUCTOR
        public static GameObject AddChild(GameObject parent)
        {
            // The new object starts at the scene root with an identity transform. With a null
            // parent it is returned in that state and no error is reported.
            var go = new GameObject();
            if (parent != null)
            {
                Transform t = go.transform;
                // Setting parent keeps the world pose, so Reset must follow to put the child at
                // the parent's local origin with unit scale. Only this object takes the parent's
                // layer.
                t.parent = parent.transform;
                Reset(go);
                go.layer = parent.layer;
            }
            return go;
        }

        public static GameObject AddChild(string name, GameObject parent)
        {
            // Unlike the one-argument overload, a null parent produces no object here: the name is
            // passed to Log.E and null is returned.
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", name);
                return null;
            }

            var go = AddChild(parent);
            go.name = name;
            return go;
        }
        public static GameObject AddChild(this GameObject parent, GameObject original)
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", original);
                return null;
            }
            if (original == null)
            {
                Log.E("[AddChild] original == null", original);
                return null;
            }

            // The copy is spawned at the parent's world position and rotation. After the reparent
            // below, its local position is therefore zero and its local rotation identity, and
            // only its scale still needs setting.
            Transform parentTrans = parent.transform;
            var go = GameObject.Instantiate(original, parentTrans.position, parentTrans.rotation) as GameObject;
            if (go != null && parent != null)
            {
                Transform t = go.transform;
                t.parent = parentTrans;

                // Local scale is forced to one whatever the prefab's root scale is. Only the root
                // object's layer changes; children keep the layers stored in the prefab.
                t.localScale = Vector3.one;
                go.layer = parent.layer;
            }
            return go;
        }

        public static GameObject AddChild(string name, GameObject parent, GameObject original)
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", original);
                return null;
            }
            if (original == null)
            {
                Log.E("[AddChild] original == null", original);
                return null;
            }

            // Parent and original are checked first, so the inner overload's own checks pass. The
            // name is applied after the copy exists and is parented.
            var go = AddChild(parent, original);
            go.name = name;
            return go;
        }

        public static GameObject AddChild(GameObject parent, GameObject original, Transform transform)
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", original);
                return null;
            }
            if (original == null)
            {
                Log.E("[AddChild] original == null", original);
                return null;
            }

            Transform parentTrans = parent.transform;
            // A null transform means the copy goes where the parent is. Otherwise it spawns at the
            // given transform's world position and keeps that position after the reparent.
            if (transform == null)
            {
                transform = parent.transform;
            }
            var go = GameObject.Instantiate(original, transform.position, transform.rotation) as GameObject;
            if (go != null && parent != null)
            {
                Transform t = go.transform;
                t.parent = parentTrans;

                // Scale takes the reference transform's local scale, not its world scale. Zeroing
                // the local rotation discards the rotation passed to Instantiate, so the child
                // faces the same way as its parent. Example: a reference at world (5,0,0), rotated
                // 90 degrees, with localScale 2 gives a child at world (5,0,0), aligned with the
                // parent, with localScale 2.
                t.localScale = transform.localScale;
                go.layer = parent.layer;
                t.localEulerAngles = Vector3.zero;
            }
            return go;
        }

        public static GameObject AddChild(string name, GameObject parent, GameObject original, Transform transform)
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", name);
                return null;
            }
            if (original == null)
            {
                Log.E("[AddChild] original == null", original);
                return null;
            }

            var go = AddChild(parent, original, transform);

            go.name = name;
            return go;
        }

        /// <summary>
        /// Moves an existing object under parent instead of copying it. localPosition is set after
        /// the reparent, so pos is measured in the parent's space. Rotation and scale keep the
        /// world values preserved by the reparent.
        /// </summary>
        public static GameObject AddChildToParentWithTransform(GameObject parent, GameObject gameobj, Vector3 pos)
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", gameobj);
                return null;
            }
            if (gameobj == null)
            {
                Log.E("[AddChild] original == null", gameobj);
                return null;
            }

            Transform parentTrans = parent.transform;

            if (gameobj != null && parent != null)
            {
                gameobj.transform.parent = parentTrans;
                gameobj.transform.localPosition = pos;
                gameobj.layer = parent.layer;
            }
            return gameobj;
        }

        public static GameObject AddChildToParentWithTransform(GameObject parent, GameObject gameobj, Transform tras, Vector3 pos)
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", gameobj);
                return null;
            }
            if (gameobj == null)
            {
                Log.E("[AddChild] original == null", gameobj);
                return null;
            }

            Transform parentTrans = parent.transform;

            if (gameobj != null && parent != null)
            {
                gameobj.transform.parent = parentTrans;

                // tras supplies only its localPosition. That value is relative to tras's own
                // parent but is applied here relative to the new parent. pos is used only when
                // tras is null.
                if (tras != null)
                    gameobj.transform.localPosition = tras.localPosition;
                else
                    gameobj.transform.localPosition = pos;

                gameobj.layer = parent.layer;
            }
            return gameobj;
        }

        /// <summary>
        /// Creates an unnamed child through AddChild(parent), which resets the local transform and
        /// copies the layer, then adds a new T and returns it. A null parent returns null without
        /// creating anything.
        /// </summary>
        public static T AddChild<T>(GameObject parent) where T : Component
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", parent);
                return null;
            }
            var go = AddChild(parent);
            return go.AddComponent<T>();
        }
        public static T AddChild<T>(string name, GameObject parent) where T : Component
        {
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", name);
                return null;
            }
            // The named AddChild has already rejected null parents, so it returns a real object
            // for T to be added to.
            var go = AddChild(name, parent);
            return go.AddComponent<T>();
        }
        /// <summary>
        /// 重置到默认的
        /// </summary>
        public static void Reset(GameObject gameObject)
        {
            // Puts the object at its parent's origin with no rotation and unit scale, all in local
            // space. A null argument only leads to a Log.W call.
            if (gameObject != null)
            {
                Transform t = gameObject.transform;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
            else
            {
                Log.W("gameObject == null");
            }
        }

        /// <summary>
        /// copy from one gameObject to another
        /// </summary>
        public static void CopyLocalTransform(GameObject src, GameObject dst)
        {
            // Only local values are copied, so both objects end up in the same world pose only
            // when their parents match. Both arguments must be non-null.
            Transform st = src.transform;

            Transform dt = dst.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
        }

        public static GameObject Root(this GameObject gameObject)
        {
            // transform.root gives the topmost ancestor, or the object's own transform when it has
            // no parent.
            return gameObject.transform.root.gameObject;
        }

        public static void SetAllActive(this GameObject obj, bool bValue)
        {
            // Only the direct children and the object itself are switched; grandchildren keep
            // their own activeSelf and follow through the hierarchy. Each child is set explicitly,
            // so when reactivating, children that were turned off one by one come back on too.
            Transform trans = obj.transform;
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                Transform childTrans = trans.GetChild(i);

                SetSafeActive(childTrans, bValue);
            }
            SetSafeActive(obj, bValue);
        }
        public static void SetAllActive(this Transform obj, bool bValue)
        {
            // Same as the GameObject overload; obj.transform on a Transform is that transform
            // itself.
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                Transform childTrans = obj.GetChild(i);

                SetSafeActive(childTrans, bValue);
            }
            SetSafeActive(obj, bValue);
        }

        public static void SetSafeActive(this GameObject gameObject, bool bValue)
        {
            // Extension methods can be called on a null reference, so a null receiver reaches this
            // check and the call does nothing.
            if (gameObject == null)
            {
                return;
            }

            gameObject.SetActive(bValue);
        }

        public static void SetSafeActive(this Transform transform, bool bValue)
        {
            if (transform == null)
            {
                return;
            }

            transform.gameObject.SetActive(bValue);
        }

        public static void SetVisible(this MonoBehaviour component, bool bValue)
        {
            if (component == null)
            {
                return;
            }
            component.gameObject.SetActive(bValue);
        }
        public static bool IsVisible(this MonoBehaviour component)
        {
            // Reads activeSelf, so this returns true for an object that is switched on even while
            // an inactive ancestor keeps it hidden.
            return component != null && component.gameObject.activeSelf;
        }

        public static void SetSafeEnable(this MonoBehaviour component, bool bValue)
        {
            if (component == null)
            {
                return;
            }

            // Changes only the component's enabled flag. SetVisible, by contrast, switches the
            // whole GameObject.
            component.enabled = bValue;
        }

        /// <summary>
        /// 释放系统资源
        /// </summary>
        public static void ReleaseMemory()
        {
            // UnloadUnusedAssets returns an AsyncOperation that is not waited on here, and
            // GC.Collect forces a full managed collection straight away. Both can take noticeable
            // time.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        #endregion
        #region DESTROY
        /// <summary>
        /// 快速销毁所有子物体 强制设置active为false
        /// </summary>
        public static void RemoveAllChild(this Transform transform)
        {
            if (transform == null)
            {
                return;
            }
            // Destroy is deferred until the end of the frame, so children stay in place during the
            // loop and index i stays valid. Deactivating first hides them at once, although
            // childCount still counts them until they are destroyed.
            int childCount = transform.childCount;

            for (int i = 0, j = childCount; i < j; ++i)
            {

                Transform child = transform.GetChild(i);
                child.gameObject.SetActive(false);
                GameObject.Destroy(child.gameObject);
            }

        }

        public static void RemoveAllChildImmediate(this Transform t)
        {
            if (!t)
                return;
            // DestroyImmediate removes a child at once and shifts later indices, so the loop runs
            // from the last child down. With three children it destroys indices 2, 1, then 0 and
            // skips none.
            for (int i = t.childCount - 1; i >= 0; --i)
            {
                GameObject.DestroyImmediate(t.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Like the overload above, but a child whose name exactly matches an entry in
        /// excludeChildren survives. Matching is case-sensitive and covers only direct children,
        /// not their descendants.
        /// </summary>
        public static void RemoveAllChildImmediate(this Transform t, string[] excludeChildren)
        {
            if (!t)
                return;
            for (int i = t.childCount - 1; i >= 0; --i)
            {
                var child = t.GetChild(i);

                bool bExcludedOne = false;

                for (int j = 0; j < excludeChildren.Length; j++)
                {
                    if (excludeChildren[j] == child.name)
                    {
                        bExcludedOne = true;
                        break;
                    }
                }

                // Index i still points at the same child here, because so far only higher indices
                // have been removed.
                if (!bExcludedOne)
                    GameObject.DestroyImmediate(t.GetChild(i).gameObject);
            }
        }

        public static void RemoveAllGridChild(this Transform transform)
        {

            // Enumerating a Transform yields its direct children. The deferred Destroy leaves the
            // child list unchanged while the loop runs.
            foreach (Transform item in transform)
            {
                item.gameObject.SetActive(false);
                GameObject.Destroy(item.gameObject);
            }

        }

        public static void Destroy(this GameObject obj)
        {
            // Detaching first takes the object out of its parent's child list in this frame, so
            // childCount and GetChild stop seeing it even though destruction waits until the end
            // of the frame. For GameObject receivers this overload is picked over the
            // UnityEngine.Object one.
            obj.transform.parent = null;
            GameObject.Destroy(obj);
        }

        public static void Destroy(this UnityEngine.Object obj)
        {
            // General form that destroys components, assets or objects without detaching them; for
            // a component, only that component is removed.
            GameObject.Destroy(obj);
        }

        public static void Destroy(this UnityEngine.Object obj, float waitTime)
        {
            // waitTime is in seconds, and the object stays alive and usable until that delay has
            // passed.
            GameObject.Destroy(obj, waitTime);
        }

        /// <summary>
        /// GameObject.DestroyImmediate
        /// </summary>
        public static void DestroyImmediate(this GameObject obj)
        {
            // A null object is ignored; otherwise the object is detached before it is destroyed.
            if (obj != null)
            {
                obj.transform.parent = null;
                GameObject.DestroyImmediate(obj);
            }
        }

        /// <summary>
        /// GameObject.DestroyImmediate
        /// </summary>
        public static void DestroyImmediate(this GameObject obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is passed on to Unity, which refuses to destroy asset files
            // unless it is true.
            obj.transform.parent = null;
            GameObject.DestroyImmediate(obj, allowDestroyingAssets);
        }

        /// <summary>
        /// Object.DestroyImmediate
        /// </summary>
        public static void DestroyImmediate(this UnityEngine.Object obj)
        {
            GameObject.DestroyImmediate(obj);
        }

        /// <summary>
        /// Object.DestroyImmediate
        /// </summary>
        public static void DestroyImmediate(this UnityEngine.Object obj, bool allowDestroyingAssets)
        {
            GameObject.DestroyImmediate(obj, allowDestroyingAssets);
        }
        #endregion
        #region GETCHILD
        /// <summary>
        /// 获取指定节点Transform下指定子节点
        /// </summary>
        public static GameObject GetChild(string name, Transform transform)
        {
            // Checks only direct children and returns the first whose name equals name exactly, or
            // null. Deeper descendants are not searched.
            for (int i = 0; i < transform.childCount; ++i)
            {
                Log.E("{0}", transform.GetChild(i).gameObject.name);
                if (transform.GetChild(i).gameObject.name == name)
                {
                    return transform.GetChild(i).gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取指定节点Transform下指定子节点
        /// </summary>
        public static T GetChild<T>(string name, Transform transform) where T : Component
        {
            // Matches by name first, then returns that child's T. A child with the right name but
            // no T therefore gives null, even if a later sibling with the same name has a T.
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (transform.GetChild(i).gameObject.name == name)
                {
                    return transform.GetChild(i).GetComponent<T>();
                }
            }
            return null;
        }

        /// <summary>
        ///从当前层级开始查找所有子集上的某个GameObject(按名字)
        /// </summary>
        public static GameObject GetChildInDepth(string name, Transform transform)
        {
            // All direct children are compared before any recursion, then each child's subtree is
            // searched in turn. A direct child named name therefore wins over any deeper match,
            // and transform itself is never compared.
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (transform.GetChild(i).gameObject.name == name)
                {
                    return transform.GetChild(i).gameObject;
                }
            }

            for (int i = 0; i < transform.childCount; ++i)
            {
                GameObject found = GetChildInDepth(name, transform.GetChild(i).transform);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        ///从当前层级开始查找所有子集上的某个指定类型的组件(按名字)
        /// </summary>
        public static T GetChildInDepth<T>(string name, Transform transform) where T : Component
        {
            // Same search order as GetChildInDepth. A name match returns that child's T at once,
            // even when it is null. In a nested call the level above then goes on to the next
            // subtree, but in the outermost call the search ends there.
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (transform.GetChild(i).gameObject.name == name)
                {
                    return transform.GetChild(i).GetComponent<T>();
                }
            }

            for (int i = 0; i < transform.childCount; ++i)
            {
                T com = GetChildInDepth<T>(name, transform.GetChild(i).transform);
                if (com != null)
                {
                    return com;
                }
            }
            return null;
        }

        public static List<T> GetComponentSelfAndChilden<T>(Transform transform) where T : Component
        {
            // Collects T from transform's own GameObject, then from the hierarchy through
            // GetComponentsInChildren. No includeInactive argument is passed, so inactive objects
            // are skipped.
            List<T> coms = new List<T>();

            foreach (var item in transform.GetComponents<T>())
            {
                coms.Add(item);
            }

            foreach (var item in transform.GetComponentsInChildren<T>())
            {
                coms.Add(item);
            }

            return coms;
        }

        /// <summary>
        ///  在transform(包括自己)及所有子节点中按名字寻找 Transform ,找不到则返回transform本身
        /// </summary>
        /// <param name="targets">要寻找的节点名</param>
        /// <param name="transform">查找的起点</param>
        public static Transform GetTargetInChildens<T>(string targets, Transform transform) where T : Component
        {
            // A null or empty name returns the starting transform itself.
            if (string.IsNullOrEmpty(targets))
            {
                return transform;
            }
            // The true argument includes inactive objects. The array begins with transform itself,
            // so the start can match its own name, and the rest follows in depth-first order. A
            // miss also returns the start transform.
            Transform[] arrayTrans = transform.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < arrayTrans.Length; i++)
            {
                if (arrayTrans[i].name.Equals(targets))
                {
                    return arrayTrans[i];
                }
            }
            return transform;
        }

        public static T GetComponentInChildrenByName<T>(this GameObject g, string findName) where T : Component
        {

            if (g == null)
            {
                return null;
            }

            // With no name, the component on g itself is returned, or null, and children are not
            // searched.
            if (string.IsNullOrEmpty(findName))
            {
                return g.GetComponent<T>();
            }

            // Includes inactive children and g itself. Returns the first component, in depth-first
            // order, whose GameObject name equals findName.
            T[] arrayObjs = g.GetComponentsInChildren<T>(true);
            for (int i = 0; i < arrayObjs.Length; ++i)
            {
                if (arrayObjs[i].name.Equals(findName))
                {
                    return arrayObjs[i];
                }
            }
            return null;
        }

        public static List<T> GetComponents<T>(Transform transform, string name) where T : MonoBehaviour
        {
            // Walks every descendant depth-first, excluding transform itself, and collects the T
            // of each node named name; nodes without a T are skipped. The private overload
            // continues the walk into the same list, so results come in pre-order: a match's own T
            // comes before any matches inside it.
            List<T> tList = new List<T>();
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (transform.GetChild(i).gameObject.name == name)
                {
                    T t = transform.GetChild(i).GetComponent<T>();
                    if (t != null)
                    {
                        tList.Add(t);
                    }
                }
                GetComponents(tList, transform.GetChild(i), name);
            }
            return tList;
        }

        /// <summary>
        /// Recursive body of the public GetComponents. It appends to tList instead of returning, so
        /// one list gathers the matches of the whole subtree.
        /// </summary>
        private static void GetComponents<T>(List<T> tList, Transform transform, string name) where T : MonoBehaviour
        {
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (transform.GetChild(i).gameObject.name == name)
                {
                    T t = transform.GetChild(i).GetComponent<T>();
                    if (t != null)
                    {
                        tList.Add(t);
                    }
                }
                GetComponents(tList, transform.GetChild(i), name);
            }
        }

        /// <summary>
        /// 查找父GameObject组件 
        /// </summary>
        public static T GetComponentUpwards<T>(this GameObject _go) where T : Component
        {
            // Starts at the parent, so a T on _go itself is ignored. Walks up until it reaches the
            // first ancestor with a T, or returns null after passing the root.
            Transform ancestor = _go.transform.parent;
            while (ancestor != null)
            {
                T retObj = ancestor.GetComponent(typeof(T)) as T;
                if (retObj != null)
                    return retObj;

                ancestor = ancestor.parent;
            }
            return null;
        }

        public static T FindParentComponent<T>(this T component) where T : Component
        {
            // Finds the nearest ancestor that holds the same component type as component, ignoring
            // component's own GameObject. Example: a panel nested inside another panel finds the
            // outer panel.
            return GetComponentUpwards<T>(component.gameObject);
        }

        /// <summary>
        /// 查找子GameObject组件
        /// </summary>
        public static T GetComponentInChildrenFast<T>(this GameObject go) where T : Component
        {
            // Checks go first, then children depth-first in sibling order, searching the first
            // child's whole subtree before the second child. No active flag is checked, so
            // inactive objects are searched too, unlike Unity's default GetComponentInChildren.
            Component retObj = go.GetComponent(typeof(T));
            if (retObj != null)
            {
                return retObj as T;
            }

            Transform trans = go.transform;
            if (trans != null)
            {
                int childCount = trans.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    Transform child = trans.GetChild(i);
                    T item = child.gameObject.GetComponentInChildrenFast<T>();
                    if (item != null)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public static T GetComponentInChildrenFast<T>(this Component component) where T : Component
        {
            return component.gameObject.GetComponentInChildrenFast<T>();
        }

        /// <summary>
        /// GetComponent exten function, can create component is not exist .
        /// </summary>
        public static T GetComponent<T>(this GameObject go, bool create) where T : Component
        {
            // With create false this behaves like GetComponent. With create true, a missing T is
            // added and the new instance is returned.
            T com = go.GetComponent(typeof(T)) as T;
            if (create && com == null)
            {
                com = go.AddComponent(typeof(T)) as T;
            }
            return com;
        }

        /// <summary>
        /// GetComponent exten function, can create component is not exist .
        /// </summary>
        public static T GetComponent<T>(this Component component, bool create) where T : Component
        {
            T com = component.GetComponent(typeof(T)) as T;
            if (create && com == null)
            {
                // The new component goes on the receiver's GameObject, alongside component.
                com = component.gameObject.AddComponent(typeof(T)) as T;
            }
            return com;
        }

        /// <summary>
        /// 获取存储大小
        /// </summary>
        public static string CountSize(long Size)
        {
            // Picks a unit by magnitude but returns only the number, rounded to whole units with
            // no unit suffix. Example: 5000 is at least 1024 and below 1048576, so 5000/1024.0 =
            // 4.88 formats as "5"; 3221225472 falls in the last branch and gives "3". Zero and
            // negative sizes take the first branch unchanged, so 0 gives "0".
            string m_strSize = string.Empty;
            long factSize = Size;
            if (factSize < 1024.0)
            {
                m_strSize = factSize.ToString("F0");
            }
            else if (factSize >= 1024.0 && factSize < 1048576L)
            {
                m_strSize = (factSize / 1024.0).ToString("F0");
            }
            else if (factSize >= 1048576L && factSize < 1073741824L)
            {
                m_strSize = (factSize / 1024.0 / 1024.0).ToString("F0");
            }
            else if (factSize >= 1073741824L)
            {
                m_strSize = (factSize / 1024.0 / 1024.0 / 1024.0).ToString("F0");
            }
            return m_strSize;
        }


        #endregion
        #region FILE
        public static List<string> GetFileList(string strDir, string strFilePattern, bool bIsRecursive)
        {
            // The directory list is filled only because the shared overload needs it; just the
            // file paths are returned.
            List<string> arrDirs = new List<string>();
            List<string> arrFiles = new List<string>();
            GetFileList(strDir, strFilePattern, arrDirs, arrFiles, bIsRecursive);
            return arrFiles;
        }

        public static void GetFileList(string strDir, string strFilePattern, List<string> arrDirs, List<string> arrFiles, bool bIsRecursive)
        {
            // A null or empty directory adds nothing to either list.
            if (string.IsNullOrEmpty(strDir))
            {
                return;
            }

            // Any exception, such as a missing or unreadable directory, is swallowed inside this
            // call only. The failing directory contributes nothing, while earlier results and
            // sibling directories handled by the caller's loop are kept.
            try
            {
                // strFilePattern filters file names with Directory.GetFiles wildcards such as
                // "*.txt"; subdirectories are listed without filtering. Paths are built from
                // strDir, so a relative strDir gives relative paths.
                string[] arrFilePath = Directory.GetFiles(strDir, strFilePattern);
                string[] arrDirPath = Directory.GetDirectories(strDir);

                foreach (var strFilePath in arrFilePath)
                {
                    arrFiles.Add(strFilePath);
                }

                foreach (var strDirPath in arrDirPath)
                {
                    arrDirs.Add(strDirPath);
                }

                // A directory's files are added before its subdirectories' files, and each
                // subdirectory is walked fully before the next, so the order is depth-first.
                if (bIsRecursive && arrDirPath.Length > 0)
                {
                    foreach (var strDirPath in arrDirPath)
                    {
                        GetFileList(strDirPath, strFilePattern, arrDirs, arrFiles, bIsRecursive);
                    }
                }
            }

            catch { }//如果发错误，跳过不管



        }
        #endregion FILE
        #region VECTOR3

        /// <summary>
        /// Set Vector3 X,Y.
        /// </summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <returns>Vector3.</returns>
        public static Vector3 SetXY(this Vector3 vector, float x, float y)
        {
            // Vector3 is a struct passed by value, so these setters change a copy and return it.
            // Callers must write the result back, e.g. transform.position =
            // transform.position.SetY(0).
            vector.x = x;
            vector.y = y;

            return vector;
        }

        public static bool CloseTo(this Vector3 v1, Vector3 v2)
        {
            // Each axis must differ by strictly less than 0.001, tested per component rather than
            // by distance. So (0,0,0) and (0.0009,0.0009,0.0009) count as close, while (0,0,0) and
            // (0.001,0,0) do not.
            return (Mathf.Abs(v1.x - v2.x) < 0.001f) &&
                (Mathf.Abs(v1.y - v2.y) < 0.001f) &&
                (Mathf.Abs(v1.z - v2.z) < 0.001f);
        }


        /// <summary>
        /// Set Vector3.x.
        /// </summary>
        /// <returns>Vector3.</returns>
		public static Vector3 SetX(this Vector3 vector, float x)
        {
            vector.x = x;

            return vector;
        }

        /// <summary>
        /// Set Vector3.y.
        /// </summary>
        /// <returns>Vector3.</returns>
		public static Vector3 SetY(this Vector3 vector, float y)
        {
            vector.y = y;

            return vector;
        }

        /// <summary>
        /// Set Vector3.z.
        /// </summary>
        /// <returns>Vector3.</returns>
		public static Vector3 SetZ(this Vector3 vector, float z)
        {
            vector.z = z;

            return vector;
        }

        /// <summary>
        /// Set Vector2.x.
        /// </summary>
        /// <returns>Vector2.</returns>
		public static Vector2 SetX(this Vector2 vector, float x)
        {
            // The Vector2 setters follow the same copy-and-return rule as the Vector3 ones.
            vector.x = x;

            return vector;
        }

        /// <summary>
        /// Set Vector2.y.
        /// </summary>
        /// <returns>Vector2.</returns>
		public static Vector2 SetY(this Vector2 vector, float y)
        {
            vector.y = y;

            return vector;
        }

        /// <summary>
        /// Add to Vector3 x,y properties. Add x by how much, y by how much, z leave alone.
        /// </summary>
        /// <returns>Vector3.</returns>
		public static Vector3 AddXY(this Vector3 vector, Vector2 V)
        {
            // Adds V's x and y and carries z over unchanged, e.g. (1,2,3) plus (10,20) gives
            // (11,22,3).
            return new Vector3(vector.x + V.x, vector.y + V.y, vector.z);
        }

        public static Vector3 AddXYZ(this Vector3 vector, Vector3 V)
        {
            return new Vector3(vector.x + V.x, vector.y + V.y, vector.z + V.z);
        }

        /// <summary>
        /// 矢量对位相除。
        /// </summary>
        public static Vector3 Dividing(this Vector3 a, Vector3 b)
        {
            // Divides per component under float rules, so a zero in b gives an infinite or NaN
            // component. Example: (1,0,2) divided by (2,0,0) yields (0.5, NaN, +Infinity).
            return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
        }

        /// <summary>
        /// 矢量对位相乘。
        /// </summary>
        public static Vector3 Multiply(this Vector3 a, Vector3 b)
        {
            // Per-component product, the same result as Vector3.Scale: (1,2,3) times (2,0,-1) is
            // (2,0,-3).
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        /// <summary>
        /// 矢量对位相乘。
        /// </summary>
        public static Vector2 Multiply(this Vector2 a, Vector2 b)
        {
            return new Vector2(a.x * b.x, a.y * b.y);
        }

        /// <summary>
        /// Add to Vector3 x property. Add by how much.
        /// </summary>
        /// <returns>Vector3.</returns>
		public static Vector3 AddX(this Vector3 vector, float x)
        {
            return new Vector3(vector.x + x, vector.y, vector.z);
        }

        /// <summary>
        /// Add to Vector3 y property. Add by how much.
        /// </summary>
        /// <returns>Vector3.</returns>
		public static Vector3 AddY(this Vector3 vector, float y)
        {
            return new Vector3(vector.x, vector.y + y, vector.z);
        }

        /// <summary>
        /// Add to Vector3 z property. Add by how much.
        /// </summary>
        /// <returns>Vector3.</returns>
		public static Vector3 AddZ(this Vector3 vector, float z)
        {
            return new Vector3(vector.x, vector.y, vector.z + z);
        }
        /// <summary>
        /// 求绝对值
        /// </summary>
        public static Vector3 AbsVector3(this Vector3 a)
        {
            return new Vector3(Mathf.Abs(a.x), Mathf.Abs(a.y), Mathf.Abs(a.z));
        }

        #endregion

        #region AP
        //Animation
        public static AnimationState GetPlayingAnimation(this Animation ani)
        {
            // Returns the first state, in the Animation's enumeration order, whose name is
            // reported as playing. Returns null when nothing plays or no state matches.
            if (ani.isPlaying)
            {
                foreach (AnimationState state in ani)
                {
                    if (ani.IsPlaying(state.name))
                    {
                        return state;
                    }
                }
            }
            return null;
        }

        public static void ChangeObjectAnimSpeed(this GameObject obj, string name, float speed)
        {
            // The Animation comes from obj or its first descendant that has one, in
            // GetComponentInChildrenFast's depth-first order, so only one Animation is changed.
            Animation anim = GetComponentInChildrenFast<Animation>(obj);
            if (anim == null)
            {
                Log.W("animation doesn't exist.");
                return;
            }

            ChangeAnimationSpeed(anim, name, speed);
        }

        public static void ChangeObjectAnimSpeed(this GameObject obj, float speed)
        {
            Animation anim = GetComponentInChildrenFast<Animation>(obj);
            if (anim == null)
            {
                Log.W("animation doesn't exist.");
                return;
            }
            ChangeAnimationSpeed(anim, speed);
        }

        public static void ChangeAnimationSpeed(this Animation anim, string name, float speed)
        {
            // The indexer gives null for an unknown state name; that case goes to Log.W and
            // nothing changes.
            AnimationState state = anim[name];
            if (state == null)
            {
                Log.W("the animation \"{0}\" doesn't exist", name);
                return;
            }
            ChangeAnimationClipSpeed(state, speed);
        }

        public static void ChangeAnimationSpeed(this Animation anim, float speed)
        {
            // Enumerating an Animation yields every AnimationState it holds, so all its clips get
            // the same speed.
            foreach (AnimationState item in anim)
            {
                ChangeAnimationClipSpeed(item, speed);
            }
        }

        public static void ChangeAnimationClipSpeed(this AnimationState state, float speed)
        {
            // A speed of 1 is normal playback, 2 doubles it, 0 freezes the state and negative
            // values play it backwards.
            state.speed = speed;
        }
        public static void ResetAnimationSpeed(this Animation anim)
        {
            // Sets every state of this Animation back to normal speed.
            ChangeAnimationSpeed(anim, 1.0f);
        }
        public static void ResetObjectAnimSpeed(this GameObject obj)
        {
            // Uses the same object lookup, so it resets the single Animation that
            // ChangeObjectAnimSpeed would change.
            ChangeObjectAnimSpeed(obj, 1.0f);
        }

        public static void ReplaceClip(this Animator animator, string clipName, AnimationClip overrideClip)
        {
            // If the Animator already runs an override controller, that controller is edited in
            // place. Otherwise a new override wraps the current controller, so the original
            // controller asset is left unchanged.
            var overrideController = animator.runtimeAnimatorController as AnimatorOverrideController;
            if (overrideController == null)
            {
                overrideController = new AnimatorOverrideController();
                overrideController.runtimeAnimatorController = animator.runtimeAnimatorController;
            }

            // The string indexer picks the clip to replace by the original clip's name in the
            // wrapped controller.
            overrideController[clipName] = overrideClip;

            // The controller is assigned only when a new override was built; assigning the same
            // instance again is skipped.
            if (!ReferenceEquals(animator.runtimeAnimatorController, overrideController))
            {
                animator.runtimeAnimatorController = overrideController;
            }
        }

        public static void ReplaceClip(this Animator animator, AnimationClip originalClip, AnimationClip overrideClip)
        {
            var overrideController = animator.runtimeAnimatorController as AnimatorOverrideController;
            if (overrideController == null)
            {
                overrideController = new AnimatorOverrideController();
                overrideController.runtimeAnimatorController = animator.runtimeAnimatorController;
            }

            // Same flow as the name-based overload, but the clip to replace is identified by
            // reference.
            overrideController[originalClip] = overrideClip;

            if (!ReferenceEquals(animator.runtimeAnimatorController, overrideController))
            {
                animator.runtimeAnimatorController = overrideController;
            }
        }

        /// <summary>
        /// 获取骨头
        /// </summary>
        public static Transform GetBone(GameObject model, string modelName)
        {
            // Looks up bone roots as children of the child named modelName, trying four names in a
            // fixed order and keeping the first hit. If none exists, Log.W is called and the
            // result is null.
            Transform ret = model.transform.Find(modelName + "/Bip01");
            if (ret == null)
                ret = model.transform.Find(modelName + "/Bip001");
            if (ret == null)
                ret = model.transform.Find(modelName + "/Bip002");
            if (ret == null)
                ret = model.transform.Find(modelName + "/Bone001");
            if (ret == null)
                Log.W("Cannt Find Bone or Bip", modelName);

            return ret;
        }

        #endregion
        #region 3D
        /// <summary>
        /// 生产指定缩放比例模型 不要修改物体缩放做法 效率太低了
        /// </summary>
        public static Mesh DuplicateAndScaleMesh(Mesh mesh, float Scale)
        {
            // Only vertex positions are scaled; normals and tangents are copied unchanged, which
            // keeps them valid for uniform scaling. Example: a Scale of 2 turns a vertex at
            // (1,0.5,0) into (2,1,0).
            var meshCopy = new Mesh();
            var size = mesh.vertices.Length;
            var vertices = new Vector3[size];
            for (int i = 0; i < vertices.Length; ++i)
            {
                // ref writes the scaled position straight into the array slot.
                ref var tmpRef = ref vertices[i];
                tmpRef = mesh.vertices[i] * Scale;
            }
            meshCopy.vertices = vertices;
            meshCopy.normals = mesh.normals;
            meshCopy.tangents = mesh.tangents;
            // Vertices are assigned before triangles because Unity checks triangle indices against
            // the current vertex count when triangles are set.
            meshCopy.triangles = mesh.triangles;
            // Only the attributes listed here are carried over; other data on the source mesh,
            // such as further UV sets, is not copied.
            meshCopy.uv = mesh.uv;
            meshCopy.uv2 = mesh.uv2;
            meshCopy.colors = mesh.colors;

            return meshCopy;
        }
        #endregion
        #region COLOR
        public static Color SetAlpha(this Color color, float alpha)
        {
            // Color is a struct, so the changed copy is returned and must be assigned back.
            color.a = alpha;

            return color;
        }
        public static Color Uint2Color(uint _color)
        {
            // The uint is read as RGBA with red in the highest byte, and each byte is scaled from
            // 0-255 to 0-1. Example: 0xFF8000FF gives r 255, g 128, b 0, a 255, so Color(1, 0.502,
            // 0, 1).
            uint r = (_color >> 24) & 0xff;
            uint g = (_color >> 16) & 0xff;
            uint b = (_color >> 8) & 0xff;
            uint a = _color & 0xff;

            return new Color(r * 1.0f / 255, g * 1.0f / 255, b * 1.0f / 255, a * 1.0f / 255);
        }

        #endregion
        #region LAYER
        public static void SetLayer(GameObject go, int layer)
        {
            // Sets the layer on go, then on every descendant, recursing in pre-order.
            go.layer = layer;
            Transform t = go.transform;
            for (int i = 0, imax = t.childCount; i < imax; ++i)
            {
                Transform child = t.GetChild(i);
                SetLayer(child.gameObject, layer);
            }
        }

        #endregion
        #region TRANSFORM
        /// <summary>
        /// 设置trans的lossyScale到一个具体的值，会间接影响trans的localScale的大小，解绑父子关系没测试过能否正常设置。
        /// </summary>
        public static void SetLossyScale(this Transform trans, Vector3 worldScale)
        {
            // Scales each local axis by the ratio of target to current world scale. Example:
            // lossyScale 2, localScale 1 and target 4 give localScale 4/2*1 = 2. A zero world axis
            // makes the ratio infinite or NaN. Under rotated, non-uniformly scaled parents
            // lossyScale is approximate, so the result may be approximate too.
            var oldScale = trans.lossyScale;
            var localScale = trans.localScale;
            trans.localScale = new Vector3(worldScale.x / oldScale.x * localScale.x, worldScale.y / oldScale.y * localScale.y, worldScale.z / oldScale.z * localScale.z);
        }
        #endregion
        #region 关卡
        public static AsyncOperation LoadLevel(string levelName, bool additive = false)
        {
            // With additive, the level is added to the scenes already loaded; otherwise it
            // replaces them. The returned AsyncOperation can be polled or yielded on to wait for
            // completion.
            if (additive)
                return Application.LoadLevelAdditiveAsync(levelName);
            else
                return Application.LoadLevelAsync(levelName);
        }
        #endregion
        #region 字符串
        public static string FormatColorString(string text, string color)
        {
            // Puts the color tag before text and closes it with [-]. For example, color "[ff0000]"
            // and text "Hi" give "[ff0000]Hi[-]", so color must already include its brackets.
            return string.Format("{0}{1}[-]", color, text);
        }

        /// <summary>
        /// Conditional makes the compiler drop every call to this method unless DO_NOTHING is
        /// defined where the call is compiled; the body is empty either way.
        /// </summary>
        [System.Diagnostics.Conditional("DO_NOTHING")]
        public static void DoNothing()
        {

        }
        #endregion
        #region CAMERA
        public static void AdjustScreen(this Camera cam, float deltaHeight)
        {
            // Centers a viewport band of height deltaHeight vertically, in normalized units.
            // Example: 0.8 gives rect.y 0.1 and height 0.8, leaving equal 0.1 bars at top and
            // bottom; x and width keep their values.
            Rect rect = cam.rect;
            rect.y = (1f - deltaHeight) / 2f;
            rect.height = deltaHeight;
            cam.rect = rect;
        }
        #endregion
        #region EFFECT

        public static void SetEffectGameObjectVisible(this GameObject effectGameObject, bool isVisible)
        {
            if (effectGameObject == null)
            {
                return;
            }
            // Inactive systems are included. Emission is switched, and Clear(true) removes live
            // particles in each system and its children, so showing the effect again starts
            // without leftover particles.
            foreach (ParticleSystem ps in effectGameObject.GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.enableEmission = isVisible;
                ps.Clear(true);
            }

            // The GameObject is switched last, after the particle state has been set.
            effectGameObject.SetActive(isVisible);
        }



        /// <summary>
        /// SetParticleSizeFromScreenRatio
        /// </summary>
        /// <returns>void.</returns>
        /// <param name="go">Go.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public static void SetParticleSizeFromScreenRatio(GameObject go, float width, float height)
        {
            if (go == null)
            {
                return;
            }

            // Multiplies each system's start size by the screen aspect divided by the reference
            // aspect width/height. Example: a 16 by 9 reference (1.778) on a 4:3 screen (1.333)
            // scales sizes by 0.75. The change compounds, so a second call applies the factor
            // again.
            float ratio = width / height;
            float screenRatio = ((float)Screen.width) / ((float)Screen.height);


            foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.startSize = (float)ps.startSize * 1.0f * (screenRatio / ratio);
            }
        }
        public static void ResumeEffectParticle(this GameObject effectGameObject)
        {
            if (effectGameObject == null)
            {
                return;
            }

            ParticleSystem[] pss = effectGameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var ps in pss)
            {
                // Play(false) starts only this system, not its children. The loop already visits
                // every system in the hierarchy, inactive ones included.
                ps.Play(false);
            }
        }

        public static void PauseEffectParticle(this GameObject effectGameObject)
        {
            if (effectGameObject == null)
            {
                return;
            }

            ParticleSystem[] pss = effectGameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var ps in pss)
            {
                // Pause(false) pauses each system on its own, matching the way the resume loop
                // above restarts them.
                ps.Pause(false);
            }
        }

        public static void SetUnscalTimePartical(this GameObject effectGameObject)
        {
            if (effectGameObject != null)
            {
                // UnscaleTimeEffect is added only when the object has none, so repeated calls
                // leave a single instance.
                if (effectGameObject.GetComponent<UnscaleTimeEffect>() == null)
                {
                    effectGameObject.AddComponent<UnscaleTimeEffect>();
                }
            }
        }

        public static void SetParticleSpeed(GameObject go, float speed)
        {
            if (go == null)
            {
                Log.W(" [ SetParticleSpeed ] go == null");
                return;
            }

            // Speeds within 0.001 of 1, and zero or negative speeds, are passed to Log.W and
            // change nothing.
            if (Mathf.Abs(speed - 1f) <= 0.001f || speed <= 0f)
            {
                Log.W(" [ SetParticleSpeed ]  {0}", speed);
                return;
            }
            // Faster playback raises start speed and shortens delay and lifetime by the same
            // factor. Example: speed 2 doubles startSpeed and halves startDelay and startLifetime.
            // The values are multiplied in place, so repeated calls compound.
            float reciprocalspeed = 1f / speed;

            ParticleSystem[] particleSystems = go.GetComponentsInChildren<ParticleSystem>(true);

            ParticleSystem particle = null;
            for (int i = 0; i < particleSystems.Length; ++i)
            {
                particle = particleSystems[i];
                particle.startSpeed *= speed;
                particle.startDelay *= reciprocalspeed;
                particle.startLifetime *= reciprocalspeed;

                // An Animation on the same GameObject as a particle system gets the same speed for
                // all its states.
                if (particle.GetComponent<Animation>() != null)
                {
                    ChangeAnimationSpeed(particle.GetComponent<Animation>(), speed);
                }
            }

        }
        #endregion
        #region MISC
        public static bool IsArrayNullOrEmpty(object[] array)
        {
            return array == null || array.Length == 0;
        }

        /// <summary>
        /// 获取网络类型
        /// </summary>
        public static string GetNetTypeName()
        {


            // Local area network reachability maps to "WIFI", carrier data to "MOBIL", and
            // anything else to "None"; callers compare against these exact strings.
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return "WIFI";
            }


            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return "MOBIL";
            }

            return "None";
        }

        public static bool IsWellNetwork()
        {
            // True only with local area network reachability, so a carrier data connection counts
            // as false.
            return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        public static int GetSystemMemerySize()
        {
            // Unity reports this value in megabytes.
            return SystemInfo.systemMemorySize;
        }
        #endregion
        #region LayerMask
        public static void SetGameObjectLayerNoShader(this GameObject go, string layerName)
        {
            if (go == null)
            {
                return;
            }
            // The layer name is resolved once and stored in a LayerMask, which converts back to an
            // int layer index when it is assigned below.
            LayerMask mask = LayerMask.NameToLayer(layerName);
            SetGameObjectLayerNoShader(go.transform, mask);
        }
        private static void SetGameObjectLayerNoShader(Transform trans, LayerMask mask)
        {
            if (trans == null)
            {
                return;
            }

            // Children are updated before their parent, so the recursion reaches every descendant.
            int max = trans.childCount;
            for (int i = 0; i < max; ++i)
            {
                SetGameObjectLayerNoShader(trans.GetChild(i), mask);
            }
            trans.gameObject.layer = mask;
        }

        public static void ResetGo(GameObject go, string str)
        {
            if (go == null) return;
            // Resets position and scale only; rotation is left as it is.
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            SetGameObjectLayerNoShader(go, str);
        }
        #endregion
        #region RENDERQUEUE
        public static void SetMaterialRenderQueue(this Transform trans, int renderQueue)
        {
            // Only active renderers are found, since includeInactive is not passed. Reading
            // material gives each renderer its own material instance, so the shared material keeps
            // its queue while these objects change.
            Renderer[] render = trans.GetComponentsInChildren<Renderer>();

            if (render != null)
            {
                for (int i = 0; i < render.Length; i++)
                {
                    if(render[i].material != null)
                        render[i].material.renderQueue = renderQueue;
                }
            }
        }


        /// <summary>
        /// 使用GameObject.Instantiate方式实例化材质时，需要释放短暂实例化的材质，否则
        /// 会出现材质泄露的问题，
        /// </summary>
        public static void ReleaseMaterialRenderQueue(Transform trans)
        {
            // Reading material returns the renderer's own instance, creating one from the shared
            // material if needed, so the shared asset itself is not destroyed here.
            Renderer[] render = trans.GetComponentsInChildren<Renderer>();

            if (render != null)
            {
                for (int i = 0; i < render.Length; i++)
                {
					if (render[i].material != null)
						UnityEngine.Object.DestroyImmediate(render[i].material);
                }
            }
        }

        #endregion

        #region NGUI
        /// <summary>
        /// Returns the T already on go, or adds one; a null go returns null.
        /// </summary>
        public static T AddTween<T>(this GameObject go) where T : global::Tweener
        {
            if (go == null)
                return null;

            T tween = null;
            tween = go.GetComponent<T>();
            if (tween == null)
            {
                tween = go.AddComponent<T>();
            }
            return tween;
        }
        /// <summary>
        /// 添加 设置TweenALpha TW动画播放器
        /// </summary>
        /// <param name="ta">Ta.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        public static void SetTweenlpha(TweenAlpha ta, float from, float to, float duration)
        {
            // Only from, to and duration are set; nothing here starts or resets the tween.
            ta.from = from;
            ta.to = to;
            ta.duration = duration;
        }

        /// <summary>
        /// 动态设置TweenPosition动画
        /// </summary>
        /// <param name="tp">Tp.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        public static void SetTweenPosition(TweenPosition tp, Vector3 from, Vector3 to, float duration)
        {
            tp.from = from;
            tp.to = to;
            tp.duration = duration;
        }

        /// <summary>
        /// 动态设置TweenScale动画
        /// </summary>
        /// <param name="ts">Ts.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        public static void SetTweenScale(TweenScale ts, Vector3 from, Vector3 to, float duration)
        {
            ts.from = from;
            ts.to = to;
            ts.duration = duration;
        }

        /// <summary>
        /// 动态设置TweenRotation动画
        /// </summary>
        /// <param name="tr">Tr.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        public static void SetTweenRotation(this TweenRotation tr, Vector3 from, Vector3 to, float duration)
        {
            // Same setter pattern as SetTweenPosition and SetTweenScale, but callable as an
            // extension on the tween.
            tr.from = from;
            tr.to = to;
            tr.duration = duration;
        }
        #endregion
    }
}
