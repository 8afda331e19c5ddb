using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's player loop, coroutines and object model, as the project's own MonoBehaviours use them.
// One collection: the loop is global, so these tests must not play frames at the same time as each other.
[Collection("PlayerLoop")]
public class EngineCoreTests
{
    static int FramesFor(float seconds) { return Mathf.CeilToInt(seconds / PlayerLoop.FrameTime) + 1; }

    [Fact]
    public void InstantiatedDelayActiveChildHidesItsOwnChildAtStartAndShowsItAfterTheDelay()
    {
        var template = new GameObject("DelayTemplate");
        template.SetActive(false);
        var child = new GameObject("Shown").transform;
        child.SetParent(template.transform);
        var delay = template.AddComponent<DelayActiveChild>();
        delay.child = child;
        delay.delayTime = 0.5f;

        var copy = Object.Instantiate(template);
        var copyChild = copy.transform.Find("Shown");
        Assert.Same(copyChild, copy.GetComponent<DelayActiveChild>().child);

        copy.SetActive(true);
        Assert.True(copyChild.gameObject.activeSelf);  // Start waits for the next frame
        PlayerLoop.Step();
        Assert.False(copyChild.gameObject.activeSelf);
        PlayerLoop.Run(FramesFor(0.5f));
        Assert.True(copyChild.gameObject.activeSelf);
        Assert.True(child.gameObject.activeSelf);  // the template was left alone
        Object.DestroyImmediate(copy);
        Object.DestroyImmediate(template);
    }

    [Fact]
    public void FsAddSomeCoroutineCopiesItsObjectEverySecondAndTheCopiesLoseTheSpawner()
    {
        var spawner = new GameObject("Spawner");
        new GameObject("Part").transform.SetParent(spawner.transform);
        spawner.AddComponent<FS_AddSome>();

        PlayerLoop.Step();
        var copies = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Spawner(Clone)").ToArray();
        Assert.Single(copies);
        Assert.NotNull(copies[0].Find("Part"));
        Assert.Null(copies[0].GetComponent<FS_AddSome>());  // destroyed at the end of the frame

        PlayerLoop.Run(FramesFor(1f));
        copies = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Spawner(Clone)").ToArray();
        Assert.Equal(2, copies.Length);

        Object.Destroy(spawner);
        PlayerLoop.Step();
        Assert.True(spawner == null);
        PlayerLoop.Run(FramesFor(1f));  // the coroutine stopped with its object
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Spawner(Clone)"));
        foreach (var c in copies) Object.DestroyImmediate(c.gameObject);
    }

    [Fact]
    public void HideSceneGameObjectShowsItsTargetAfterTheTimeUnlessDisabledFirst()
    {
        var target = new GameObject("HideSceneTarget");
        var holder = new GameObject("HideSceneHolder");
        holder.SetActive(false);
        var hide = holder.AddComponent<HideSceneGameObject>();
        hide.path = "HideSceneTarget";
        hide.time = 0.5f;

        holder.SetActive(true);
        Assert.False(target.activeSelf);
        PlayerLoop.Run(FramesFor(0.5f));
        Assert.True(target.activeSelf);  // Invoke("ShowObject") fired

        holder.SetActive(false);
        holder.SetActive(true);
        Assert.False(target.activeSelf);
        holder.SetActive(false);  // OnDisable cancels the pending Invoke
        PlayerLoop.Run(FramesFor(0.5f));
        Assert.False(target.activeSelf);
        Object.DestroyImmediate(holder);
        Object.DestroyImmediate(target);
    }
}
