using UnityEngine;
using Xunit;

// The game's time scale as the slow-motion effect and AutoTimeScale drive it through TimeScaleManager.
// In the player-loop collection: Time is global.
[Collection("PlayerLoop")]
public class EnumsBTests
{
    [Fact]
    public void SlowMotionAndAutoTimeScaleMultiplyPauseStopsTimeAndStoppingRestoresIt()
    {
        try
        {
            ScaleTimeInfo.Instance.Start(0.5f, 1f, 0f, 0f, true);
            Assert.Equal(0.5f, Time.timeScale, 3);

            var go = new GameObject("AutoTimeScale");
            var auto = go.AddComponent<AutoTimeScale>();
            auto.scale = 0.5f;
            PlayerLoop.Step();
            Assert.Equal(0.25f, Time.timeScale, 3);

            TimeScaleManager.Instance.DoPause(true);
            Assert.Equal(0f, Time.timeScale);
            TimeScaleManager.Instance.DoPause(false);

            go.SetActive(false);
            Assert.Equal(0.5f, Time.timeScale, 3);
            ScaleTimeInfo.Instance.Stop();
            Assert.Equal(1f, Time.timeScale, 3);
            Object.DestroyImmediate(go);
        }
        finally
        {
            ScaleTimeInfo.Instance.Stop();
            TimeScaleManager.Instance.Reset();
        }
    }
}
