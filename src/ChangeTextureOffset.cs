/*
 * Copies the public offset into the renderer's material main texture offset, also in edit mode,
 * and writes again only when the value changes.
 */
using UnityEngine;

// 为了测试水面上的火山喷发，来给mat实时赋值
[ExecuteInEditMode]
public class ChangeTextureOffset : MonoBehaviour
{
    private Vector2 lastOffset;
    public Vector2 offset = Vector2.zero;

    // Use this for initialization
    void Start()
    {
        Renderer modelRenderer = GetComponent<Renderer>();
        modelRenderer.material.mainTextureOffset = offset;
        lastOffset = offset;
    }

    // Update is called once per frame
    void Update()
    {
        // Comparing with lastOffset avoids touching renderer.material every frame.
        if(lastOffset != offset)
        {
            Renderer modelRenderer = GetComponent<Renderer>();
            modelRenderer.material.mainTextureOffset = offset;
            lastOffset = offset;
        }
    }
}
