/// <summary>
/// Numbers the x, y and z axes 0, 1 and 2.
/// </summary>
[System.Serializable]
public enum AxisList
{
	xAxis = 0,
	yAxis = 1,
	zAxis = 2,
}
