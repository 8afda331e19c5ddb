/*
 * Places a floating text label in one of two ways: over a fighter's blood bar position, following
 * it every frame, or at a fixed point with random jitter. Text and colour are applied in Start and
 * again in OnEnable on later activations, so a reused instance picks up new values.
 */
using UnityEngine;
using UnityEngine.UI;

public class FighterFlyWord : MonoBehaviour 
{
	public Fighter fighter;

	public string text;
    public UIFixWordInfo fixInfo;


    private bool hasStart;

    private RectTransform rt;

    private Text t;

	/// <summary>
	/// Black acts as "not set": the Text keeps its own colour unless a different colour is
	/// assigned.
	/// </summary>
	public Color color = Color.black;

	// Use this for initialization
	void Start () 
	{
		rt = GetComponent<RectTransform>();
        t = GetComponentInChildren<Text>();
        if (t != null)
        {
            t.text = text;
            if (color != Color.black)
            {
                t.color = color;
            }
        }

        if (fixInfo == null)
        {
            UpdatePosition();
        }
        else
        {
            SetFixPosition();
        }

        hasStart = true;
	}

	void OnEnable()
	{
        // Skipped before Start, because on the first activation OnEnable runs before Start has
        // cached its references.
        if (hasStart)
        {
            Text txt = GetComponentInChildren<Text>();
            if (txt != null)
            {
                txt.text = text;
                if (color != Color.black)
                {
                    txt.color = color;
                }
            }

            if (fixInfo == null)
            {
                UpdatePosition();
            }
            else
            {
                SetFixPosition();
            }
        }
	}

    void UpdatePosition()
    {
        Camera cam = BattleCamera.CurrentFighterCamera;
        if (fighter != null && gameObject.activeInHierarchy && cam != null && !fighter.Actor.IsDisposed)
        {
            Vector2 pos = fighter.Actor.AvatarData.bloodBarPos;
            // The viewport point is centred and scaled into a 1280 by 720 space, so viewport
            // (0.75, 0.5) becomes (160, 0).
            Vector3 wp = cam.WorldToViewportPoint(fighter.Position + fighter.Forward * pos.x + Vector3.up * pos.y);
            rt.anchoredPosition3D = new Vector3(
                (wp.x - 0.5f) * 1280f,
                (wp.y - 0.5f) * 720f,
                0);
        }
    }
    
    // Update is called once per frame
    void Update () 
	{
        if (fixInfo == null)
        {
            UpdatePosition();
        }
	}

    void SetFixPosition()
    {
        // Offsets are drawn from [-randomX, randomX] and [-randomY, randomY] each time this runs.
        rt.anchoredPosition = new Vector2(
            fixInfo.x + UnityEngine.Random.Range(-fixInfo.randomX, fixInfo.randomX),
            fixInfo.y + UnityEngine.Random.Range(-fixInfo.randomY, fixInfo.randomY)
            );
    }
}
