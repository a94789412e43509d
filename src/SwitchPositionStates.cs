/// <summary>
/// Three serializable states, none, fromPosition and fromDirection, numbered 0 to 2.
/// </summary>
[System.Serializable]
public enum SwitchPositionStates
{
	none = 0,
	fromPosition = 1,
	fromDirection = 2,
}
