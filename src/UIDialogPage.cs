/*
 * Dialog page whose buttons report an id to an optional callback and then as a dialog event. Open
 * always supplies an "overlap" flag and reads UnderGuide. Enter and Exit of the "most" state save
 * and restore the hero show camera depth.
 */
using UnityEngine;

public class UIDialogPage : UIBasePage
{
    public const int BUTTON_CANCEL = 0;
    public const int BUTTON_OK = 1;
    public const int BUTTON_MID = 2;

    /// <summary>
    /// Receives the clicked button id, normally one of the BUTTON_ constants; cleared on Dispose.
    /// </summary>
    protected UIBasePage.DialogCallback mCallback;

    private float m_ShowCamDepth;
    /// <summary>
    /// When UnderGuide is false, the first Show raises the sorting order; otherwise the default
    /// stays true.
    /// </summary>
    protected bool bma = true;
	
	public UIBasePage.DialogCallback ButtonCallback
	{
		get
		{
			return mCallback;
		}
		set
		{
			mCallback = value;
		}
	}

    public virtual bool MostTop
    {
        get
        {
            return false;
        }
    }

	#region UIBasePage Methods
	
	public override int Open( JSONObject parameter )
	{
	    // Defaults "overlap" to true without overwriting a value the caller passed.
	    if( parameter != null ) {
            if( !parameter.HasField( "overlap" ) ) {
                parameter.AddField( "overlap" , true );
            }
        } else {
            parameter = new JSONObject();
            parameter.AddField( "overlap" , true );
        }
	    if (parameter != null && parameter.HasField("UnderGuide"))
	    {
	        bma = parameter["UnderGuide"].b;
	    }
		mIsTop = true;

		return base.Open( parameter );
	}

    public override void Show()
    {
        // Read before base.Show so the offset is added only when the page goes from unshown to
        // shown.
        bool show = mIsShowed;

        base.Show();

        if (!bma && !show && mIsShowed)
        {
            SortingOrder += EnumSortingOrder.UI_WINDOW_HIGH_OFFSET;
        }
    }

    protected void OnClickButton( int btnId )
	{
        if (mCallback != null) {
            mCallback(btnId);
        }
        if( UIManager.Instance != null ) {
            UIManager.Instance.DispatchCoreEvent( new CoreDialogEvent( PageID , btnId ) );
        }
	}

    public override void Dispose()
    {
        if(IsDisposed )
        {
            return;
        }
        mCallback = null;
        base.Dispose();
    }

    public float ShowCamDepth
    {
        get { return m_ShowCamDepth; }
        set { m_ShowCamDepth = value; }
    }

    protected void EnterMostState()
    {
        if (UIGameObjectPool.HeroShowCam == null)
        {
            return;
        }

        // A saved depth of 12 lowers the camera to 2, while 8 is left as is. ExitMostState writes
        // the saved value back, so the two calls should pair.
        m_ShowCamDepth = UIGameObjectPool.CamDepth;
        if (m_ShowCamDepth > 10)
        {
            UIGameObjectPool.CamDepth = 2;
        }
    }

    protected void ExitMostState()
    {
        if (UIGameObjectPool.HeroShowCam == null)
        {
            return;
        }

        UIGameObjectPool.CamDepth = m_ShowCamDepth;
    }
	
	#endregion

}
