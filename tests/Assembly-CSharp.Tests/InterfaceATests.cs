using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The interface files of area A as the program joins them.
[Collection("PlayerLoop")]
public class InterfaceATests
{
    [Fact]
    public void UIButtonPressBouncesItsScaleAndSettlesBackToOne()
    {
        var go = new GameObject("Btn");
        go.SetActive(false);
        var button = go.AddComponent<UIButton>();
        button.enabledTween = true;
        button.transition = Selectable.Transition.None;
        button.pressedTween.startScale = Vector3.one;
        button.pressedTween.endScale = new Vector3(1.2f, 1.2f, 1.2f);
        button.pressedTween.duration = 0.2f;
        go.SetActive(true);  // Awake adds the ping-pong TweenScale now that the tween is enabled
        PlayerLoop.Step();

        ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        PlayerLoop.Run(Mathf.CeilToInt(0.2f / PlayerLoop.FrameTime));
        Assert.True(go.transform.localScale.x > 1.1f);

        PlayerLoop.Run(Mathf.CeilToInt(0.4f / PlayerLoop.FrameTime) + 2);
        Assert.Equal(Vector3.one, go.transform.localScale);
        Object.Destroy(go);
    }
}
