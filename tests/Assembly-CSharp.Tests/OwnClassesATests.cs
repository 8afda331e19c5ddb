/*
 * Tests for several of the game's own classes, each run by advancing frames through the shared
 * PlayerLoop helper: a keyword filter, protected number types, a shake component, a typing text
 * controller, a long-press button and a patrolling avatar. The "PlayerLoop" collection keeps xunit
 * from running these tests in parallel with others that step the same loop. Each test destroys the
 * GameObjects it creates, so the next test starts from an empty scene.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The project's own classes written from their callers: the chat filter, the protected values and the shake.
[Collection("PlayerLoop")]
public class OwnClassesATests
{
    [Fact]
    public void ChatFilterMasksBannedWordsWholeWhateverTheirCase()
    {
        // The word list holds a duplicate "bad" and an empty entry, and masking is still expected
        // to work.
        FilterKeyWords.Init(new[] { "bad", "badword", "", "bad" });
        // "BadWord" becomes seven stars rather than "***Word", so the longer banned word wins over
        // its prefix "bad", with one star per character whatever the case.
        Assert.Equal("a ******* and *** here", FilterKeyWords.ReplaceKeywords("a BadWord and bad here"));
        string[] found;
        Assert.True(FilterKeyWords.Find("so BAD", out found));
        Assert.Equal(new[] { "bad" }, found);
        Assert.False(FilterKeyWords.Contain("fine"));
        Assert.Null(FilterKeyWords.ReplaceKeywords(null));
        // After Init(null) the filter is expected to mask nothing and return its input unchanged.
        FilterKeyWords.Init(null);
        Assert.Equal("bad", FilterKeyWords.ReplaceKeywords("bad"));
    }

    [Fact]
    public void ProtectedValuesKeepTheirValueThroughConversionsAndArithmetic()
    {
        SInt level = 41;
        level++;
        level += 8;
        Assert.Equal(50, (int)level);
        // An uninitialised SInt must read back as zero.
        Assert.Equal(0, (int)default(SInt));
        Assert.True(level.Equals((SInt)50));
        Assert.Equal(123, SInt.Decrypt(SInt.Encrypt(123)));
        Assert.Equal(-2.5f, (float)(SFloat)(-2.5f));
        // 1e15 + 0.5 still has its fraction as a double, so this checks that full double precision
        // survives the round trip.
        Assert.Equal(1e15 + 0.5, (double)(SDouble)(1e15 + 0.5));
        // long.MinValue is the edge case for any arithmetic done on the stored value.
        Assert.Equal(long.MinValue, (long)(SLong)long.MinValue);
        Assert.True((bool)(SBool)true);
        Assert.False((bool)default(SBool));
    }

    [Fact]
    public void ShakeEndsWhereItBeganTurnsItselfOffAndReportsTheStop()
    {
        var go = new GameObject("ShakeTarget");
        go.transform.localPosition = new Vector3(1f, 2f, 3f);
        var shake = go.AddComponent<Shake>();
        Shake stopped = null;
        // The component is disabled before it is set up, so no frame runs with its default
        // settings; Restart is expected to start the shake.
        shake.enabled = false;
        shake.onShakeStopCb = s => stopped = s;
        shake.positionShake = new Vector3(0f, 0f, 1f);
        shake.cycleTime = 0.2f;
        shake.fCycleCount = 2f;
        shake.autoDisable = true;
        shake.Restart();

        PlayerLoop.Run(2);
        Assert.NotEqual(new Vector3(1f, 2f, 3f), go.transform.localPosition);
        // Two cycles of 0.2 s take 0.4 s, and the two extra frames give the last cycle time to
        // finish and disable itself.
        PlayerLoop.Run(Mathf.CeilToInt(0.4f / PlayerLoop.FrameTime) + 2);
        Assert.Equal(new Vector3(1f, 2f, 3f), go.transform.localPosition);
        Assert.False(shake.enabled);
        Assert.Same(shake, stopped);
        Object.DestroyImmediate(go);
    }

    [Fact]
    public void DialogTextTypesInUntilTheLineEndsOrIsShownAtOnce()
    {
        var go = new GameObject("DialogText");
        var label = go.AddComponent<UnityEngine.UI.Text>();
        var typer = go.AddComponent<TextShowController>();
        typer.charsPerSecond = 10f;
        typer.content = "Hello there";
        Assert.False(typer.IsEnd);
        // At 10 characters per second, 0.3 s reveals about three characters, so the line is only
        // partly shown.
        PlayerLoop.Run(Mathf.CeilToInt(0.3f / PlayerLoop.FrameTime));
        Assert.True(label.text.Length > 0 && label.text.Length < 11);
        // xunit takes the expected prefix first, so this checks that the shown text is a prefix of
        // the content.
        Assert.StartsWith(label.text, "Hello there");
        typer.ShowImmediately();
        Assert.True(typer.IsEnd);
        Assert.Equal("Hello there", label.text);
        Object.DestroyImmediate(go);
    }

    [Fact]
    public void LongPressFiresOnceWhenHeldAndNotWhenReleasedEarly()
    {
        var go = new GameObject("LongPress");
        var button = go.AddComponent<LongPressButton>();
        int fired = 0;
        button.onLongPress.AddListener(() => fired++);
        // One frame past longPressTime; for example, 0.5 s at a 0.1 s frame gives 6 frames.
        int holdFrames = Mathf.CeilToInt(button.longPressTime / PlayerLoop.FrameTime) + 1;

        button.OnPointerDown(null);
        PlayerLoop.Run(holdFrames / 2);
        button.OnPointerUp(null);
        // A full hold after release checks that the release cancelled the pending press.
        PlayerLoop.Run(holdFrames);
        Assert.Equal(0, fired);

        button.OnPointerDown(null);
        // Holding for twice the time checks that the press fires only once.
        PlayerLoop.Run(holdFrames * 2);
        Assert.Equal(1, fired);
        Object.DestroyImmediate(go);
    }

    // Another player's city avatar (Patrol) whose Start finds no camera ("CameraContainer/Camera") has no animator: on
    // the other players' paths (PathMgr), at the second a path may be chosen (PathUtils.CanRandomPath), its frame runs
    // through without an error.
    [Fact]
    public void AnotherPlayersAvatarWithoutTheCityCameraPlaysItsFrameOnThePaths()
    {
        var paths = new GameObject("OtherPaths").AddComponent<PathMgr>();
        paths.AddPath(paths.gameObject.AddComponent<PathBezier>());
        var avatar = new GameObject("Avatar").AddComponent<Patrol>();
        PlayerLoop.Run(1);                                                     // its Start
        avatar.enabled = false;                                                // its frame played below
        PlayerLoop.Run(Mathf.CeilToInt(1f / PlayerLoop.FrameTime) + 1);
        // Update is private and the component is disabled, so the test calls it by reflection;
        // Record.Exception returns null if it does not throw.
        var update = typeof(Patrol).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Null(Record.Exception(() => update.Invoke(avatar, null)));
        Object.DestroyImmediate(avatar.gameObject);
        Object.DestroyImmediate(paths.gameObject);
    }
}
