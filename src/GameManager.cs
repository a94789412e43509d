using System;

/// <summary>
/// The simulator's shared settings, read by the frame-rate meter, the reflection switch and the
/// engine sound.
/// </summary>
[Serializable]
public class GameManager
{
	public static bool displayFPS;

	// reflection_switch starts from true and broadcasts only on a change.
	public static bool showReflection = true;

	public static float engineLoad;

	public static bool paused;
}
