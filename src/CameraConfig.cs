/*
 * Holds per-map camera settings. The constructor copies values from a MapCameraConfig and converts
 * each field of view to suit the current screen shape. A null config leaves every inspector
 * default in place.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CameraWeightConfig
{
	public float HeightWeightRate;

	public float MinAliveWeight = 1f;

	public float WeightFadeoutSpeed = 30f;

	public float IgnorWeightPercent = 0.08f;

	public float AdvanceSkillWeight = 1f;

	public float UltraSkillWeight = 1f;
}

[System.Serializable]
public class CameraConfig
{
	public Vector3 defaultPosition = Vector3.zero;

	public bool hasDefaultPosition;

	public Vector3 offset = new Vector3(12f, 3f, 0f);

	public float minFov = 23f;

	public float maxFov = 50f;

	public float maxFocusHeight = 10f;

	public float maxFocusWidth = 16f;

	public float defaultFov = 35f;

	public float rotSpeed = 150f;

	public float moveSpeed = 30f;

	public float fovSpeed = 30f;

	public int lockMode = 1;

	public float leftMargin;

	public float rightMargin;

	public float upMargin;

	public float downMargin = 0.2f;

	public bool enableShake = true;

	public bool enableSkillCamera = true;

	private Dictionary<string, float> backup;

	public CameraWeightConfig weightConfig = new CameraWeightConfig();

	public Vector3 victoryCameraOffset = new Vector3(10f, 3f, 5f);

	public float victoryCameraFov = 25f;

	public CameraConfig(MapCameraConfig cfg)
	{
		if (cfg != null)
		{
			offset = cfg.offset;
			minFov = TranslateFov(cfg.minFov);
			maxFov = TranslateFov(cfg.maxFov);
			defaultFov = TranslateFov(cfg.fov);
			rotSpeed = cfg.rotSpeed;
			moveSpeed = cfg.moveSpeed;
			fovSpeed = cfg.fovSpeed;
			lockMode = cfg.lockMode;
			leftMargin = cfg.leftMargin;
			rightMargin = cfg.rightMargin;
			upMargin = cfg.upMargin;
			downMargin = cfg.downMargin;
			maxFocusHeight = cfg.maxFocusHeight;
			maxFocusWidth = cfg.maxFocusWidth;
			defaultPosition = cfg.defautPosition;
			hasDefaultPosition = cfg.hasDefaultPosition;
		}
	}

	/// <summary>
	/// Keeps the width seen on a 16:9 design screen by scaling tan(fov/2) by designAspect/aspect,
	/// and 57.29578 converts radians to degrees. On a 4:3 screen, a fov of 35 gives tan(17.5°) ≈
	/// 0.315, times 1.333 ≈ 0.420, atan ≈ 22.8°, so about 45.6°. Screens wider than 16:9 get a
	/// smaller field of view.
	/// </summary>
	private float TranslateFov(float fov)
	{
		float aspect = (float)Screen.width / (float)Screen.height;
		float designAspect = 1.77777779f;
		// Within 0.001 of 16:9, the field of view is returned unchanged.
		if (PocHelper.FEqual(aspect, designAspect, 0.001f))
		{
			return fov;
		}
		return Mathf.Atan(Mathf.Tan(Mathf.Deg2Rad * fov * 0.5f) * (designAspect / aspect)) * 2f * 57.29578f;
	}
}
