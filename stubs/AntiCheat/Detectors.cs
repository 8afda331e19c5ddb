// Stand-ins for the anti-cheat detectors (speed hack, code injection, memory data tampering) that
// GameMgr starts: nothing is watched here, so the callbacks are never raised.
using System;

public static class SpeedHackDetector
{
	public static void StartDetection(Action onDetected) { }
	public static void Dispose() { }
}

public static class InjectionDetector
{
	public static void StartDetection(Action onDetected) { }
	public static void Dispose() { }
}

public static class DataCheatingDetector
{
	public static void StartDetection(Action onDetected) { }
	public static void Dispose() { }
}
