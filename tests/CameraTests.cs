/*
 * Drives the camera, reflection and engine sound scripts through the stub engine. Each test resets
 * the shared Scene, adds a script with a callback that sets its fields, and steps fixed-length
 * frames. It then checks transforms, renderers or audio values. Input comes from
 * EngineHost.SetAxis and game state from GameManager's static flags, which tests change between
 * frames, so the order of frames and settings matters.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
	/// <summary>
	/// With yaw 90 the object faces +x, which the follow and look-at cases build on.
	/// </summary>
	static Transform Target(Vector3 position, float yaw)
	{
		Transform target = new GameObject("target").transform;
		target.position = position;
		target.rotation = Quaternion.Euler(0, yaw, 0);
		return target;
	}

	static void AssertFaces(Transform camera, Transform target)
	{
		// Passes when forward and the unit direction to the target differ by under 0.001, so the
		// camera points straight at it.
		Assert.True((camera.forward - (target.position - camera.position).normalized).magnitude < 1e-3f, camera.forward + " does not face " + target.position);
	}

	[Fact]
	public void SmoothFollowEndsBehindTheTargetAtItsHeightAndFacesIt()
	{
		Scene.Reset();
		Transform target = Target(new Vector3(1, 2, 3), 90);
		SmoothFollow follow = Scene.Add<SmoothFollow>("camera", f => f.target = target);
		Scene.Frames(300, 0.02f);
		// (-9, 7, 3) is 10 units behind the target along -x, its back after the 90 degree yaw, and
		// 5 above its height 2; 300 frames give the smoothing time to settle.
		Assert.True((follow.transform.position - new Vector3(-9, 7, 3)).magnitude < 1e-3f, follow.transform.position.ToString());
		AssertFaces(follow.transform, target);
	}

	[Fact]
	public void SmoothLookAtTurnsPartWayWhenSmoothAndAtOnceWhenNotAndFreezesItsRigidbody()
	{
		Scene.Reset();
		Transform target = Target(new Vector3(10, 0, 0), 0);
		SmoothLookAt look = Scene.Add<SmoothLookAt>("camera", l => l.target = target);
		look.gameObject.AddComponent<Rigidbody>();
		EngineHost.Frame(0.02f);
		// The target is due +x, 90 degrees of yaw away; 10.8 is 0.12 of that turn, six times the
		// 0.02 second step.
		Assert.Equal(10.8f, look.transform.eulerAngles.y, 2);
		Assert.True(look.rigidbody.freezeRotation);
		look.smooth = false;
		EngineHost.Frame(0.02f);
		AssertFaces(look.transform, target);
	}

	[Fact]
	public void MouseOrbitTurnsWithTheViewAndZoomsWithinItsLimits()
	{
		Scene.Reset();
		Transform target = Target(Vector3.zero, 0);
		MouseOrbit orbit = Scene.Add<MouseOrbit>("camera", o => o.target = target);
		EngineHost.SetAxis("Mouse X", 1);
		Scene.Frames(2, 0.02f);
		// Two frames with Mouse X at 1 give 10 degrees of yaw, five per frame.
		Assert.Equal(10, orbit.transform.eulerAngles.y, 3);
		AssertFaces(orbit.transform, target);
		EngineHost.SetAxis("Scrollwheel", 1);
		EngineHost.Frame(0.02f);
		Assert.Equal(8, orbit.transform.position.magnitude, 3);
		// The scroll axis is not reset, so these frames keep zooming in, and the distance stops at
		// 1, the near limit.
		Scene.Frames(10, 0.02f);
		Assert.Equal(1, orbit.transform.position.magnitude, 3);
	}

	[Fact]
	public void ClampAngleWrapsOnceThenClamps()
	{
		// -400 is raised once to -40 and 400 lowered to 40; -800 becomes -440, still outside, and
		// is clamped to -360; the last -400 becomes -40 and is clamped to -20.
		Assert.Equal(-40, MouseOrbit.ClampAngle(-400, -360, 360));
		Assert.Equal(40, MouseOrbit.ClampAngle(400, -360, 360));
		Assert.Equal(-360, MouseOrbit.ClampAngle(-800, -360, 360));
		Assert.Equal(-20, MouseOrbit.ClampAngle(-400, -20, 80));
	}
}

public class ReflectionTests
{
	[Fact]
	public void ReflectiveGroundLaysTwoMirroredPlanesSideBySide()
	{
		Scene.Reset();
		Material mat1 = new Material(), mat2 = new Material();
		ReflectiveGround ground = Scene.Add<ReflectiveGround>("ground", g => { g.mat1 = mat1; g.mat2 = mat2; g.textureSize = 512; });
		EngineHost.Frame(0.02f);
		// Both planes are named Plane, so the first one found is renamed and the next Find returns
		// the other.
		GameObject first = GameObject.Find("Plane");
		first.name = "first";
		GameObject second = GameObject.Find("Plane");
		Assert.Same(ground.transform, first.transform.parent);
		Assert.Same(ground.transform, second.transform.parent);
		Assert.Same(mat1, first.renderer.material);
		Assert.Same(mat2, second.renderer.material);
		// One plane width along x, the stub primitive being 10 units wide.
		Assert.Equal(10, second.transform.position.x);
		Assert.Equal(512, first.GetComponent<MirrorReflection>().m_TextureSize);
		Assert.Equal(512, second.GetComponent<MirrorReflection>().m_TextureSize);
	}

	[Fact]
	public void TurningReflectionsOffShowsTheGroundAndHidesTheWaterAndOnAgainTheReverse()
	{
		Scene.Reset();
		GameObject switches = new GameObject("reflections", typeof(reflection_switch));
		Renderer water = Scene.Part("water", switches.transform, Vector3.zero, typeof(MeshRenderer), typeof(waterSwitch)).renderer;
		Renderer ground = Scene.Part("ground", switches.transform, Vector3.zero, typeof(MeshRenderer), typeof(simpleGroundSwitch)).renderer;
		GameManager.showReflection = false;
		EngineHost.Frame(0.02f);
		Assert.True(ground.enabled);
		Assert.False(water.enabled);
		GameManager.showReflection = true;
		EngineHost.Frame(0.02f);
		Assert.False(ground.enabled);
		Assert.True(water.enabled);
	}
}

public class EngineSoundTests
{
	static excavatorSound Build()
	{
		Scene.Reset();
		return Scene.Add<excavatorSound>("excavator", s =>
		{
			s.whichParent = s.gameObject;
			s.idleExteriorVolume = 0.6f; s.highExteriorVolume = 0.4f; s.subExteriorVolume = 0.3f;
			s.idleCabinVolume = 0.3f; s.highCabinVolume = 0.2f; s.subCabinVolume = 0.5f;
		});
	}

	static float[] Volumes(excavatorSound sound)
	{
		return System.Array.ConvertAll(sound.gameObject.GetComponents<AudioSource>(), s => s.volume);
	}

	[Fact]
	public void ThreeLoopingSourcesFadeInAndTheEngineLoadRaisesThePitch()
	{
		excavatorSound sound = Build();
		AudioSource[] sources = sound.gameObject.GetComponents<AudioSource>();
		Assert.Equal(3, sources.Length);
		Assert.All(sources, s => Assert.True(s.loop));
		Assert.Equal(new[] { 0.6f, 0.4f, 0.3f }, Volumes(sound));
		// The listener starts muted and fades up: 0.3 after one frame, full volume three frames
		// later.
		Assert.Equal(0, AudioListener.volume);
		GameManager.engineLoad = 10;
		EngineHost.Frame(0.02f);
		Assert.Equal(0.3f, AudioListener.volume, 5);
		Assert.Equal(0.52f, sources[1].pitch, 5);
		Scene.Frames(3, 0.02f);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void PauseMutesTheListenerUnpauseRestoresItAndTheCabinViewSetsItsVolumes()
	{
		excavatorSound sound = Build();
		Scene.Frames(4, 0.02f);
		GameManager.paused = true;
		EngineHost.Frame(0.02f);
		Assert.Equal(0, AudioListener.volume);
		GameManager.paused = false;
		EngineHost.Frame(0.02f);
		Assert.Equal(1, AudioListener.volume);
		// The cabin volumes from Build replace the exterior ones, in the same idle, high, sub
		// order.
		sound.ChangeView("cabin");
		Assert.Equal(new[] { 0.3f, 0.2f, 0.5f }, Volumes(sound));
	}
}
