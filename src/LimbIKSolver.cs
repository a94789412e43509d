/*
 * Aims a two-segment limb so that its end effector reaches a target. Awake caches the pivot and
 * link transforms and takes each segment length from a local offset. Every frame, Update finds the
 * elbow point in the pivot's local z/y plane, turns the pivot toward it, then turns the link
 * toward the target.
 */
using System;


using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LimbIKSolver : MonoBehaviour
{
	public GameObject pivot_GO;

	public GameObject link_GO;

	public Transform link_EndEffector;

	public Transform targetTransform;

	public bool preferSecondIntersectionSolution;

	private Transform pivot_T;

	private Transform link_T;

	private float PivotArmLength;

	private float LinkArmLength;

	private Vector2[] intersections;

	private Vector3 pivotInternalTargetPosition;

	private Vector3 localTargetPosition;

	public virtual void Awake()
	{
		// The pivot's transform is needed every frame, both to bring the target into pivot space
		// and to aim the pivot.
		pivot_T = (Transform)pivot_GO.GetComponent(typeof(Transform));
		link_T = (Transform)link_GO.GetComponent(typeof(Transform));
		// The first segment's length is the link's distance from its parent origin, and the second
		// is the end effector's offset from the link.
		PivotArmLength = link_T.localPosition.magnitude;
		LinkArmLength = link_EndEffector.localPosition.magnitude;
	}

	public virtual void Update()
	{
		localTargetPosition = pivot_T.InverseTransformPoint(targetTransform.position);
		Vector2 pivot = new Vector2(0, 0);
		// The target is flattened onto the pivot's local z/y plane, with z as the 2D x axis and
		// the pivot at the origin, so a 2D circle intersection can place the elbow.
		Vector2 target = new Vector2(localTargetPosition.z, localTargetPosition.y);
		intersections = (Vector2[])jf_geometricIntersections.CircleCircleIntersection(pivot, PivotArmLength, target, LinkArmLength).ToBuiltin(typeof(Vector2));
		// Two circles can cross at two points, so the flag picks the second (index 1) instead of
		// the first.
		Vector2 intersection = intersections[((!preferSecondIntersectionSolution)?0:1)];
		pivotInternalTargetPosition = new Vector3(0, intersection.y, intersection.x);
		// The pivot is aimed first, because aiming the link depends on where the pivot has moved
		// it.
		pivot_T.LookAt(pivot_T.TransformPoint(pivotInternalTargetPosition), pivot_T.up);
		link_T.LookAt(targetTransform.position, link_T.up);
	}

	public virtual void Main()
	{
	}
}
