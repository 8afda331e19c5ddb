/*
 * A start-up notice dialog. setContent receives a JSON message, loads an asset bundle of dialog
 * art, and FillContent shows text, border and image; the canvas stays hidden until there is
 * something to show. Every exit path, whether the button, a null message or a message with no
 * image or content, goes through suicide, which reconnects or requests a package update and
 * destroys the dialog. s_instance holds the most recently started instance.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using UnityEngine.UI;

public class FirstDialogCtrl : MonoBehaviour
{
	private Button m_button;
	private Text m_text;
    private Image m_backGround0;

	private GameObject m_goImage;
	private Image m_image;	

    private GameObject m_goBorder;
    private Image m_border;

	static private FirstDialogCtrl s_instance;

    private Canvas m_canvas;

	void Start ()
	{
		s_instance = this;
        // The canvas stays off until FillContent finds a message.
        this.gameObject.GetComponent<Canvas>().enabled = false;

        m_backGround0 = this.gameObject.transform.Find("BackGround0").gameObject.GetComponent<Image>();
        // "Border" is optional; the other children are looked up without null checks.
        if(this.transform.Find("Border")!=null)
        {
            m_goBorder = this.gameObject.transform.Find("Border").gameObject;
            m_border = m_goBorder.GetComponent<Image>();
        }
        m_text = this.gameObject.transform.Find("Text").gameObject.GetComponent<Text>();
        m_button = this.gameObject.transform.Find("Button").gameObject.GetComponent<Button>();

        m_goImage = this.gameObject.transform.Find("DisplayedImage").gameObject;
		m_image = m_goImage.GetComponent<Image>();
        
        m_canvas = this.gameObject.GetComponent<Canvas>();

        // Clearing first keeps a single suicide listener on the button.
        m_button.onClick.RemoveAllListeners();
        m_button.onClick.AddListener(() =>
        {
            suicide();
        });
	}

    /// <summary>
    /// When not connected it reconnects with the version string, otherwise it requests a package
    /// update. Both branches destroy the object, which triggers OnDestroy to unload the bundle.
    /// </summary>
    public void suicide()
    {
        if(!LORLERENDataMgr.Instance.Connected)
        {
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            Log.d("11111111111111111111111111111111111");
            Object.Destroy(this.gameObject);
        }
        else
        {
            Log.d("2222222222222222222222222222");
            LORLERENDataMgr.Instance.RequestPackageUpdate();
            Object.Destroy(this.gameObject);
        }
       
    }

	static public FirstDialogCtrl Instance
	{
		get { return s_instance; }
	}

    public void setContent(JSONObject j)
	{
        if(j == null)
        {
            Log.d("33333333333333333333333333");
            suicide();
        }
        else
        {
            Log.d("4444444444444444444444444");
            StartCoroutine(doLoading(j));
        }
	}

    public void FillContent(JSONObject j)
    {
        // The raw JSON text is shown unless a non-empty "content" replaces it below.
        m_text.text = j.ToString(true);
        bool bHaveMessage = false;

        Debug.Log(j.ToString());
        // Border and image sprites are taken from the bundle first, then from Resources under
        // Res/UI/FirstDialog/.
        string szBorder = j["border_style"].str;
        if (szBorder!= null && szBorder.Length > 0 && m_border != null)
        {
            m_border.sprite = LoadSprite(szBorder);
            if (m_border.sprite != null)
            {
                Log.d("border是在assetbundle中读取的");
                m_goBorder.SetSafeActive(true);
            }
            else
            {
                m_border.sprite = Resources.Load<Sprite>("Res/UI/FirstDialog/" + szBorder);
                if (m_border.sprite != null)
                {
                    Log.d("border是在Resources中读取的");
                    m_goBorder.SetSafeActive(true);
                }
            }
        }

        string szFileName = j["image"].str;
        if (szFileName != null && szFileName.Length>0)
        {
            m_image.sprite = LoadSprite(szFileName);
            if (m_image.sprite != null)
            {
                Log.d("image是在assetbundle中读取的");
                m_goImage.SetSafeActive(true);
            }
            else
            {
                m_image.sprite = Resources.Load<Sprite>("Res/UI/FirstDialog/" + szFileName);
                if (m_image.sprite != null)
                {
                    Log.d("image是在Resources中读取的");
                    m_goImage.SetSafeActive(true);
                }
                
            }
            // A border alone does not count as a message; only an image that loaded or non-empty
            // content does.
            bHaveMessage = m_image.sprite != null;
            
        }

        string szContent = j["content"].str;
        if(szContent != null && szContent.Length > 0)
        {
            m_text.text = szContent;
            bHaveMessage = true;
        }

        if(bHaveMessage)
        {
            m_canvas.enabled = true;
        }
        else
        {
            // With nothing to show, the dialog is dismissed without being displayed.
            suicide();
        }
    }

    AssetBundleCreateRequest download;
    AssetBundle assetBundle;

    private IEnumerator doLoading(JSONObject j)
    {       
         // If the request is null, filling goes ahead without a bundle, so LoadSprite returns null
         // and the Resources fallback is used.
         download = AssetBundle.LoadFromFileAsync(string.Format("{0}/ui/firstdialog.bin", Platform.BaseAssetBundlePath));
        if (download == null)
        {
            FillContent(j);
            yield break;
        }
        assetBundle = download.assetBundle;  
         // Waits one frame before filling the content.
         yield return 0;
        FillContent(j);    
    }

    /// <summary>
    /// Returns null when the name is empty, no bundle is loaded or the asset is missing, which
    /// tells callers to fall back to Resources.
    /// </summary>
    private Sprite LoadSprite(string assetName)
    {
        if (!string.IsNullOrEmpty(assetName) && this.assetBundle != null)
        {
            Sprite sprite = this.assetBundle.LoadAsset<Sprite>(assetName);
            if (sprite != null)
            {
                return sprite;
            }
        }
        return null;
    }

	// Update is called once per frame
	void Update ()
	{

	}

    void OnDestroy()
    {
        if (assetBundle != null)
        {
            // Unload(true) also unloads assets loaded from the bundle, including sprites assigned
            // to the border and image.
            assetBundle.Unload(true);
        } 
        download = null;        
        Debug.Log("FirstDialog On Destroy");
    }

}
