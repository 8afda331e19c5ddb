/*
 * Hides or shows this object, together with its sprites and text meshes. It uses the Animator's
 * Off and On triggers when one is attached. Without an Animator it falls back to fade coroutines
 * that step the alpha of every child SpriteRenderer and TextMesh once per fixed update. Hiding
 * ends by deactivating the object, so showing must reactivate it before anything else.
 */
using UnityEngine;
using System.Collections;

public class ChapterStateChange : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void HideAllChapter()
    {
        Animator am = GetComponent<Animator>();
        if (am != null)
        {
            am.enabled = true;
            am.SetTrigger(@"Off");
        }
        else
        {
            // A coroutine cannot be started on an inactive object, so an already hidden chapter is
            // left as it is.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(AlphaHide());
            }
        }
    }

    IEnumerator AlphaHide()
    {
        // Alpha falls by 0.05 per fixed update, 1 to roughly 0 over about 20 ticks. RGB is forced
        // to white, so any tint on the children is overwritten. The search includes inactive
        // children.
        float alpha = 1f;
        float step = 0.05f;
        var sprite = GetComponentsInChildren<SpriteRenderer>(true);
        var meshs = GetComponentsInChildren<TextMesh>(true);
        while (alpha >= step)
        {
            alpha -= step;
            Color color = new Color(1f, 1f, 1f, alpha);
            for (int i = 0; i < sprite.Length; i++)
                sprite[i].color = color;
            for (int i = 0; i < meshs.Length; i++)
                meshs[i].color = color;
            yield return new WaitForFixedUpdate();
        }
        gameObject.SetActive(false);
    }

    public void ShowAllChapter()
    {
        // Activation comes first so that the Animator can take the trigger and the fade coroutine
        // is allowed to start.
        gameObject.SetActive(true);
        Animator am = GetComponent<Animator>();
        if (am != null)
        {
            am.enabled = true;
            am.SetTrigger(@"On");
        }
        else
        {
            StartCoroutine(AlphaShow());
        }
    }

    IEnumerator AlphaShow()
    {
        // Rises by 0.05 per fixed update until it reaches 1. Unlike the hide fade, only active
        // children are found here.
        float alpha = 0f;
        float step = 0.05f;
        var sprite = GetComponentsInChildren<SpriteRenderer>();
        var meshs = GetComponentsInChildren<TextMesh>();
        while (alpha < 1f)
        {
            alpha += step;
            Color color = new Color(1f, 1f, 1f, alpha);
            for (int i = 0; i < sprite.Length; i++)
                sprite[i].color = color;
            for (int i = 0; i < meshs.Length; i++)
                meshs[i].color = color;
            yield return new WaitForFixedUpdate();
        }
    }
}
