/*
 * Shares static AxisList and SwitchPositionStates fields, each at its default until assigned.
 */
using UnityEngine;

[System.Serializable]
public class jf_pivotDrive  {
	public static AxisList AxisList;
	public static SwitchPositionStates SwitchPositionStates;
}
