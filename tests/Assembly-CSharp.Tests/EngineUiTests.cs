using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's events, UI controls and Animator, as the project's own components use them.
[Collection("PlayerLoop")]
public class EngineUiTests
{
    static int FramesFor(float seconds) { return Mathf.CeilToInt(seconds / PlayerLoop.FrameTime) + 1; }

    static bool Click(GameObject go)
    {
        return ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
    }

    [Fact]
    public void IssueEventForwardsAClickToItsTargetsButtonWhoseClickHideSideSlidesThePanelAway()
    {
        var panel = new GameObject("Panel", typeof(RectTransform));
        var button = panel.AddComponent<UIDataButton>();
        var side = panel.AddComponent<ClickHideSide>();
        side.HidePos = new Vector2(100f, 0f);
        var forwarder = new GameObject("Forwarder");
        var issue = forwarder.AddComponent<IssueEvent>();
        issue.Target = panel;
        issue.IssueOnPointerClick = true;
        PlayerLoop.Step();

        Assert.True(Click(forwarder));
        Assert.False(side.IsShow);
        PlayerLoop.Run(FramesFor(side.MoveTime));
        Assert.Equal(side.HidePos, ((RectTransform)panel.transform).anchoredPosition);

        button.interactable = false;  // a button that can't be used ignores the click
        Click(forwarder);
        Assert.False(side.IsShow);
        button.interactable = true;
        issue.IssueOnPointerClick = false;  // and a forwarder not told to forward keeps it
        Click(forwarder);
        Assert.False(side.IsShow);
        issue.IssueOnPointerClick = true;
        button.enabled = false;  // a disabled handler gets no event
        Click(forwarder);
        Assert.False(side.IsShow);

        Object.DestroyImmediate(forwarder);
        Object.DestroyImmediate(panel);
    }

    [Fact]
    public void ClickingAToggleOfAGroupTurnsTheOtherOffAndEachToggleSwitchShowsItsState()
    {
        var group = new GameObject("Tabs").AddComponent<ToggleGroup>();
        ToggleSwitch Tab(string name, bool on)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            go.transform.SetParent(group.transform);
            var toggle = go.AddComponent<Toggle>();
            toggle.isOn = on;
            toggle.group = group;
            var sw = go.AddComponent<ToggleSwitch>();
            sw.OnGo = new GameObject(name + "On");
            sw.OffGo = new GameObject(name + "Off");
            go.SetActive(true);
            return sw;
        }
        var a = Tab("A", true);
        var b = Tab("B", false);
        Assert.True(a.OnGo.activeSelf);
        Assert.True(b.OffGo.activeSelf);

        Click(b.gameObject);
        Assert.True(b.GetComponent<Toggle>().isOn);
        Assert.False(a.GetComponent<Toggle>().isOn);
        Assert.True(a.OffGo.activeSelf && !a.OnGo.activeSelf);
        Assert.True(b.OnGo.activeSelf && !b.OffGo.activeSelf);

        Click(b.gameObject);  // the group keeps one toggle on
        Assert.True(b.GetComponent<Toggle>().isOn);
        Assert.True(b.OnGo.activeSelf);

        foreach (var sw in new[] { a, b }) { Object.DestroyImmediate(sw.OnGo); Object.DestroyImmediate(sw.OffGo); }
        Object.DestroyImmediate(group.gameObject);
    }

    [Fact]
    public void AutoReplayAnimatorHoldsTheStateWhileItsCanvasIsHiddenAndReplaysItWhenShown()
    {
        var go = new GameObject("Popup");
        go.SetActive(false);
        var canvas = go.AddComponent<Canvas>();
        canvas.enabled = false;
        var animator = go.AddComponent<Animator>();
        go.AddComponent<AutoReplayAnimatorByCanvasEnable>();
        go.SetActive(true);
        PlayerLoop.Step();
        animator.Play("Open");
        PlayerLoop.Run(FramesFor(0.5f));
        Assert.Equal(0f, animator.GetCurrentAnimatorStateInfo(0).normalizedTime);

        canvas.enabled = true;
        PlayerLoop.Run(FramesFor(0.5f));
        var state = animator.GetCurrentAnimatorStateInfo(0);
        Assert.True(state.IsName("Open"));
        Assert.InRange(state.normalizedTime, 0.5f - PlayerLoop.FrameTime, 0.5f + 2 * PlayerLoop.FrameTime);

        Object.DestroyImmediate(go);
    }
}
