/*
 * Checks the tread and arm code against scenes built by hand. TrackTests build a 40-vertex square
 * loop, lay a pad on each vertex, then turn the wheel and read where pad 0 ends up. ArmTests check
 * the two-link IK solver, a circle intersection helper and the facing of the two piston parts.
 */
using UnityEngine;
using Xunit;

public class TrackTests
{
	/// <summary>
	/// These materials are shared across builds so that Assert.Same can check, by reference, which
	/// one each pad got.
	/// </summary>
	static readonly Material odd = new Material(), even = new Material();

	/// <summary>
	/// A square loop of 40 vertices 0.2 apart in the y-z plane: up z at y 0, up y at z 2, down z
	/// at y 2, down y at z 0; and a wheel of radius 0.5.
	/// </summary>
	static trackBehavior Build()
	{
		Scene.Reset();
		Vector3[] path = new Vector3[40];
		// Each pass fills one vertex on each of the four sides. For example, i 3 gives (0,0,0.6),
		// (0,0.6,2), (0,2,1.4) and (0,1.4,0).
		for (int i = 0; i < 10; i++)
		{
			float d = 0.2f * i;
			path[i] = new Vector3(0, 0, d);
			path[i + 10] = new Vector3(0, d, 2);
			path[i + 20] = new Vector3(0, 2, 2 - d);
			path[i + 30] = new Vector3(0, 2 - d, 0);
		}
		GameObject wheel = new GameObject("wheel", typeof(MeshFilter));
		wheel.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 0, -0.5f), new Vector3(0, 0, 0.5f) } };
		return Scene.Add<trackBehavior>("left track", t =>
		{
			t.track_ref = "left";
			t.track_GO = t.gameObject;
			t.pad_GO = new GameObject("pad", typeof(MeshFilter), typeof(MeshRenderer));
			t.path_Mesh = new Mesh { vertices = path };
			t.wheel_T = wheel.transform;
			t.OddMaterial = odd;
			t.EvenMaterial = even;
		});
	}

	static Vector3 TurnWheelTo(trackBehavior track, float degrees)
	{
		// The rotation is set outright rather than added, so each call's motion is the change from
		// the previous angle.
		track.wheel_T.localRotation = Quaternion.Euler(degrees, 0, 0);
		EngineHost.Frame(0.02f);
		// Pad 0 starts on vertex 0 at the origin, so its local position shows how far the loop has
		// moved.
		return GameObject.Find("pad 0").transform.localPosition;
	}

	[Fact]
	public void APadStandsOnEachPathVertexWithAlternatingMaterialsAndTheTemplateHidden()
	{
		trackBehavior track = Build();
		for (int i = 0; i < 40; i++)
		{
			GameObject pad = GameObject.Find("pad " + i);
			Assert.Equal(track.path_Mesh.vertices[i], pad.transform.localPosition);
			// Even indices take EvenMaterial and odd ones take OddMaterial, so pad 0 is even and
			// pad 1 is odd.
			Assert.Same(i % 2 == 0 ? even : odd, pad.renderer.material);
		}
		Assert.False(track.pad_GO.active);
	}

	[Fact]
	public void AQuarterTurnOfTheWheelMovesThePadsAlongThePathBySign()
	{
		trackBehavior track = Build();
		track.SendMessage("TrackInput", new UnityScript.Lang.Array(1, 1));
		// A quarter turn of a wheel of radius 0.5 rolls π/2 × 0.5 ≈ 0.785. That keeps pad 0 on the
		// first side, up z.
		Assert.Equal(0.785f, TurnWheelTo(track, 90).z, 3);
		track.SendMessage("TrackInput", new UnityScript.Lang.Array(-1, 1));
		Assert.Equal(0, TurnWheelTo(track, 0).z, 3);
	}

	[Fact]
	public void ReversingPastTheStartGoesBackAlongTheLastSideWithoutAJump()
	{
		trackBehavior track = Build();
		track.SendMessage("TrackInput", new UnityScript.Lang.Array(-1, 0));
		// With a negative sign, pad 0 leaves vertex 0 backward onto the last side. That side runs
		// down y at z 0, so going back climbs to y 0.785.
		Vector3 pad = TurnWheelTo(track, 90);
		Assert.Equal(0.785f, pad.y, 3);
		Assert.Equal(0, pad.z, 3);
		// Going forward by π/4 − 0.02 from 0.785 leaves 0.785 − 0.765 = 0.02 on y. The test thus
		// expects this argument as a path distance.
		track.translateTrack(Mathf.PI / 4 - 0.02f);
		Assert.Equal(0.02f, GameObject.Find("pad 0").transform.localPosition.y, 3);
	}
}

public class ArmTests
{
	/// <summary>
	/// A pivot at (5, 0, 0) with two arms of 2 along z, its IK aimed at a target at the given
	/// place, after one frame; answers the end effector.
	/// </summary>
	static Transform SolveFor(Vector3 targetPosition)
	{
		Scene.Reset();
		GameObject pivot = new GameObject("pivot");
		pivot.transform.position = new Vector3(5, 0, 0);
		GameObject link = Scene.Part("link", pivot.transform, new Vector3(0, 0, 2));
		Transform tip = Scene.Part("tip", link.transform, new Vector3(0, 0, 2)).transform;
		Transform target = Scene.Part("target", null, targetPosition).transform;
		Scene.Add<LimbIKSolver>("arm", s =>
		{
			s.pivot_GO = pivot;
			s.link_GO = link;
			s.link_EndEffector = tip;
			s.targetTransform = target;
		});
		// One frame runs the solver. The target (5,1,3) lies 3.16 from the pivot, within the arms'
		// reach of 4.
		EngineHost.Frame(0.02f);
		return tip;
	}

	[Fact]
	public void TheIKPutsTheEndEffectorOnTheTargetForAPivotAwayFromTheOrigin()
	{
		Vector3 target = new Vector3(5, 1, 3);
		Transform tip = SolveFor(target);
		Assert.True((tip.position - target).magnitude < 1e-3f, tip.position + " misses " + target);
	}

	[Fact]
	public void ATargetOutOfReachStretchesTheArmStraightTowardIt()
	{
		Transform tip = SolveFor(new Vector3(5, 6, 8));
		// The target is 10 from the pivot, along (0,0.6,0.8). Full reach of 4 puts the tip at
		// (5,2.4,3.2).
		Assert.True((tip.position - new Vector3(5, 2.4f, 3.2f)).magnitude < 1e-3f, tip.position + " is not stretched toward (5, 6, 8)");
	}

	[Fact]
	public void TwoCirclesMeetAtBothIntersections()
	{
		object[] points = jf_geometricIntersections.CircleCircleIntersection(new Vector2(0, 0), 5, new Vector2(8, 0), 5).ToArray();
		// Centres 8 apart with radius 5 meet at x 4, where y = ±√(25 − 16) = ±3. The lower point
		// comes first.
		Assert.Equal(new object[] { new Vector2(4, -3), new Vector2(4, 3) }, points);
	}

	[Fact]
	public void ThePistonPartsFaceEachOther()
	{
		Scene.Reset();
		Transform a = Scene.Part("cylinder", null, new Vector3(0, 0, 0)).transform;
		Transform b = Scene.Part("rod", null, new Vector3(1, 2, 3)).transform;
		Scene.Add<PistonKinematic>("piston", p => { p.modelA_T = a; p.modelB_T = b; });
		EngineHost.Frame(0.02f);
		// Each part's forward points at the other, along ±(1,2,3)/√14.
		Assert.Equal((b.position - a.position).normalized, a.forward);
		Assert.Equal((a.position - b.position).normalized, b.forward);
	}
}
