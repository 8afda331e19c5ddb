/*
 * Keeps one lazily created AR state object. It loads an AR camera prefab, places that prefab's
 * ground node under the current battle field, and turns the tracked device camera's motion into
 * changes of BattleCamera.Instance.mArRunningData.cameraOffset. EnableArkit stores the battle and
 * loads the prefab through ResMgr on first use. Once the prefab exists, SetArCamera repoints the
 * battle camera and resets the sampling state. BattleCamera's LateUpdate calls UpdateAr every
 * frame, which waits one second, samples a reference pose, then zooms and orbits the offset as the
 * device moves or turns. Dispose tears this down and clears the singleton, so the next Instance
 * access builds a fresh object.
 */
using UnityEngine;

public class ArHelper
{
    private static ArHelper mInstance;
    /// <summary>
    /// Created on first access with LockFieldToCamera and IsLoading both false; after Dispose the
    /// next access creates a new object.
    /// </summary>
    public static ArHelper Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ArHelper();
                mInstance.LockFieldToCamera = false;
                mInstance.IsLoading = false;
            }

            return mInstance;
        }
    }

    private GameObject mArCameraGo;
    
    /// <summary>
    /// The setter stores the flag and, if the prefab is already loaded, toggles its FieldGound
    /// child. SetArCamera applies the stored flag again after loading, so a value set before the
    /// prefab arrives still takes effect.
    /// </summary>
    [NoToLua]
    public bool IsShowGround
    {
        get { return mIsShowGround; }
        set 
        { 
            mIsShowGround = value;
            if (mArCameraGo != null)
            {
                Transform t = mArCameraGo.transform.Find("FieldGound");
                if (t != null)
                    t.gameObject.SetActive(mIsShowGround);
            }
        }
    }

    bool mIsArkitEnable = false;
    /// <summary>
    /// Together with IsSupport this gates the EnableArkit call in BattleCamera.SetCurrentField.
    /// </summary>
    public bool EnableAr { get; private set; }

	/// <summary>
	/// Returns false in every case, so the Arena check in BattleCamera.SetCurrentField does not
	/// reach EnableArkit through this getter.
	/// </summary>
	public bool IsSupport
	{
		get { return false; }
	}

    /// <summary>
    /// Does nothing when either argument is null; otherwise it hides the given UI object. The page
    /// is only checked for null and not otherwise used.
    /// </summary>
    public void InitArUI(UIBasePage page, GameObject go)
    {
        if (page == null || go == null)
            return;

        go.SetActive(false);
    }

    /// <summary>
    /// Seconds accumulated since the last SetArCamera; UpdateAr does nothing until this reaches 1.
    /// </summary>
    float mArTime = 0f;
    Vector3 mLastArPosition = Vector3.zero;
    Vector3 mLastArForward = Vector3.zero;
    bool mHasSampleArPositon = false;
    /// <summary>
    /// Each unit of device movement along the camera's forward axis changes the offset length by 30
    /// units; movement below 0.01 units, or rotation below 1 degree, is ignored.
    /// </summary>
    const float mArMoveOffsetScale = 30f;
    const float mArMoveSensitive = 0.01f;
    const float mArRotSensitive = 1f;

    /// <summary>
    /// Bounds on the length of cameraOffset, applied after both zooming and orbiting.
    /// </summary>
    const float mMaxArCameraDistance = 35f;
    const float mMinArCameraDistance = 5f;
    /// <summary>
    /// Angle limits in degrees, checked through their tangents against cameraOffset.x: x limits
    /// height (0 to 45) and y limits the sideways z offset (-30 to 30).
    /// </summary>
    Vector3 mMaxArCameraAngles = new Vector3(45f, 30f, 0f);
    Vector3 mMinArCameraAngles = new Vector3(0f, -30f, 0f);

    /// <summary>
    /// When true, UpdateAr returns at once and the AR offset is left untouched.
    /// </summary>
    [NoToLua]
    public bool LockFieldToCamera { get; set; }

    LogicBattle mBattle;
    [NoToLua]
    public bool IsLoading { get; private set; }

    /// <summary>
    /// Stores the battle, then either loads the prefab asynchronously or reapplies SetArCamera if
    /// it is already loaded. IsLoading stays true until the callback runs. mIsArkitEnable is set
    /// right away, but UpdateAr also needs a loaded prefab, so nothing moves before the load
    /// completes. If the load fails, the error is logged and mArCameraGo stays null, so a later
    /// call tries again.
    /// </summary>
    [NoToLua]
    public void EnableArkit(LogicBattle battle)
    {
        mBattle = battle;

        if (mArCameraGo == null)
        {
            IsLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("arcamera", "ARCamera", delegate(UnityEngine.GameObject go)
                 {
                     IsLoading = false;
                     if (go != null)
                     {
                         mArCameraGo = go;
                         SetArCamera();
                     }
                     else
                         Log.E("ar camera gameobject load failed!");
                 });
        }
        else
        {
            SetArCamera();
        }
        
        mIsArkitEnable = true;
    }

    private bool mIsShowGround = true;
    /// <summary>
    /// Switches the battle's real camera to clear nothing and draw only the Fighter and FX layers,
    /// so it renders over whatever was drawn before it. It then shows the prefab and places its
    /// FieldGound child. It expects mBattle to be set and FieldGound to exist.
    /// </summary>
    [NoToLua]
    public void SetArCamera()
    {
        if (mArCameraGo == null)
            return;

		if (BattleCamera.Instance != null && BattleCamera.Instance.realCamera != null)
		{
			BattleCamera.Instance.realCamera.clearFlags = CameraClearFlags.Nothing;
			BattleCamera.Instance.realCamera.cullingMask = LayerMask.GetMask("Fighter", "FX");
		}
        
        mArCameraGo.SetActive(true);
        
        Transform t = mArCameraGo.transform.Find("FieldGound");
        LogicBattleField battleField = mBattle.CurrentBattleField;
        // Puts the ground at the field's bottom face: field centre minus half of Size.y along
        // world up. For example, a centre at y 2 with Size.y 4 puts the ground at y 0.
        t.position = battleField.Position - Vector3.up * battleField.Size.y * 0.5f;
        t.LookAt(t.position + battleField.Forward);
        t.gameObject.SetActive(mIsShowGround);
        // Resets sampling so UpdateAr waits another second and takes a fresh reference pose after
        // every placement.
        mArTime = 0f;
        mHasSampleArPositon = false;
    }
    
    /// <summary>
    /// Destroys the prefab and restores Skybox clearing and FullLayerMask on the real camera.
    /// Clearing mArRunningData sends BattleCamera back to its non-AR targets in UpdateTo and
    /// UpdateCurrent.
    /// </summary>
    [NoToLua]
    void DisableArkit()
    {
        if (mArCameraGo != null)
        {
            UnityEngineExtends.Destroy(mArCameraGo);

            if (BattleCamera.Instance != null)
            {
				if(BattleCamera.Instance.realCamera != null)
				{
					BattleCamera.Instance.realCamera.clearFlags = CameraClearFlags.Skybox;
					BattleCamera.Instance.realCamera.cullingMask = BattleCamera.Instance.FullLayerMask;
				}

				BattleCamera.Instance.mArRunningData = null;
            }
        }

        mIsArkitEnable = false;
    }

    /// <summary>
    /// Runs in two phases. The first call after the one-second wait records the device camera's
    /// position and forward and creates fresh AR running data. Later calls compare against that
    /// reference to zoom and orbit. Each reference value is only moved when its own threshold is
    /// crossed, so slow drift accumulates until it passes 0.01 units or 1 degree.
    /// </summary>
    [NoToLua]
    public void UpdateAr(float deltaTime)
    {
        if (LockFieldToCamera || !mIsArkitEnable || mArCameraGo == null)
            return;

        mArTime += deltaTime;
        if (mArTime < 1f)
            return;

        Transform t = mArCameraGo.transform.Find("CameraParent/Main Camera");
        if (!mHasSampleArPositon)
        {
            mLastArPosition = t.position;
            mLastArForward = t.forward;

            // New data starts from the default offset (15, 3, 0), whose length is about 15.3. From
            // now on BattleCamera's LateUpdate stops resetting its UpdateTo timer, so targets are
            // recomputed every frame.
            BattleCamera.Instance.mArRunningData = new BattleCameraArRunningData();

            mHasSampleArPositon = true;
        }
        else
        {
            Vector3 moveDelta = t.position - mLastArPosition;
            float rotAngle = Vector3.Angle(t.forward, mLastArForward);

            Vector3 forwardDelta = t.forward - mLastArForward;
            // moveZ is the displacement projected on the current forward axis: positive when the
            // device moved forward, negative when it moved back.
            float moveZ = Vector3.Dot(moveDelta, t.forward);
            if (Mathf.Abs(moveZ) > mArMoveSensitive)
            {
                float len1 = BattleCamera.Instance.mArRunningData.cameraOffset.magnitude;
                // Moving forward shortens the offset. For example, len1 15.3 and moveZ 0.1 give
                // 15.3 - 3 = 12.3.
                float len2 = len1 - moveZ * mArMoveOffsetScale;

                len2 = Mathf.Clamp(len2, mMinArCameraDistance, mMaxArCameraDistance);

                // Rescales the offset to the clamped length and keeps its direction.
                BattleCamera.Instance.mArRunningData.cameraOffset = BattleCamera.Instance.mArRunningData.cameraOffset / len1 * len2;
                mLastArPosition = t.position;
            }

            if (rotAngle > mArRotSensitive)
            {
                float len1 = BattleCamera.Instance.mArRunningData.cameraOffset.magnitude;
                // The change in forward direction, scaled by the offset length, is subtracted from
                // the y and z components; x is multiplied by 0 and so is unchanged.
                BattleCamera.Instance.mArRunningData.cameraOffset -= new Vector3(0f * len1, forwardDelta.y * len1, forwardDelta.x * len1);

                //clamp
                float dis = BattleCamera.Instance.mArRunningData.cameraOffset.x;
                // With x at 15, z is held to ±15·tan 30°, about ±8.66, and y to between 0 and
                // 15·tan 45° = 15.
                float clampedZ = Mathf.Clamp(BattleCamera.Instance.mArRunningData.cameraOffset.z, dis * Mathf.Tan(mMinArCameraAngles.y * Mathf.Deg2Rad), dis * Mathf.Tan(mMaxArCameraAngles.y * Mathf.Deg2Rad));
                float clampedY = Mathf.Clamp(BattleCamera.Instance.mArRunningData.cameraOffset.y, dis * Mathf.Tan(mMinArCameraAngles.x * Mathf.Deg2Rad), dis * Mathf.Tan(mMaxArCameraAngles.x * Mathf.Deg2Rad));
                // x is stored as its absolute value, so the camera stays on the positive-x side of
                // the focus.
                BattleCamera.Instance.mArRunningData.cameraOffset = new Vector3(Mathf.Abs(BattleCamera.Instance.mArRunningData.cameraOffset.x), clampedY, clampedZ);

                // A final rescale keeps the orbited offset's length between 5 and 35.
                len1 = BattleCamera.Instance.mArRunningData.cameraOffset.magnitude;
                float clampedDis = Mathf.Clamp(len1, mMinArCameraDistance, mMaxArCameraDistance);
                BattleCamera.Instance.mArRunningData.cameraOffset = BattleCamera.Instance.mArRunningData.cameraOffset / len1 * clampedDis;
                
                mLastArForward = t.forward;  
            }
        }
    }

    /// <summary>
    /// Disables AR, drops the battle and clears the singleton, so the next Instance access starts
    /// from a fresh object.
    /// </summary>
    [NoToLua]
    public void Dispose()
    {
        DisableArkit();
	
		mIsArkitEnable = false;
	
		mBattle = null;
					
		mInstance = null;
    }
}
