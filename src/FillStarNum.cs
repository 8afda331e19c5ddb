/*
 * Shows starNum copies of the "ImgStar" child. Setting StarNum rebuilds the row by destroying
 * every other child, hiding the template, then reactivating it and cloning it as needed.
 */
using UnityEngine;

public class FillStarNum : MonoBehaviour
{
	public int starNum;

    public int StarNum
    {
        get { return starNum; }
        set { starNum = value;UpdateContent(); }
    }

    public void UpdateContent()
    {
        // Nothing changes if there is no "ImgStar" child.
        var root = transform.Find("ImgStar");
        if (root != null)
        {
            // The template is kept but hidden, so a starNum of zero or less shows no stars.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                var child = transform.GetChild(i);
                if (child == root)
                {
                    child.gameObject.SetActive(false);
                    continue;
                }
                child.gameObject.Destroy();
            }
            // The first star reuses the template. With starNum 3 the row holds ImgStar, ImgStar1
            // and ImgStar2.
            for (int i = 0; i < starNum; i++)
            {
                if (i == 0)
                {
                    root.gameObject.SetActive(true);
                    continue;
                }
                var item = GameObject.Instantiate(root.gameObject, transform);
                item.name = root.name + i;
                item.transform.localScale = root.localScale;
            }
        }
    }
}
