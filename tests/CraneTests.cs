/*
 * Tests how the crane script sets up its named physics parts and passes drive input on. Also tests
 * how the joint driver turns an input axis into joint drive settings. Build makes the named
 * objects, adds the crane, then connects each wheel joint to the frame. TrackInputProbe sits
 * beside the crane to catch what is sent to the tracks. Each test sets axes through EngineHost,
 * runs one frame and reads the results.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>Receives what CraneManager sends the tracks.</summary>
public class TrackInputProbe : MonoBehaviour
{
	public IList inputs;
	/// <summary>
	/// Keeps only the last list; null until a TrackInput message arrives.
	/// </summary>
	public void TrackInput(object inputs) { this.inputs = (IList)inputs; }
}

public class CraneTests
{
	/// <summary>
	/// Shared instances, so Assert.Same can tell which material was given to each collider.
	/// </summary>
	static readonly PhysicMaterial excavatorMaterial = new PhysicMaterial(), wheelsMaterial = new PhysicMaterial();

	/// <summary>The objects that CraneManager.Awake finds by name, then the crane.</summary>
	static CraneManager Build()
	{
		Scene.Reset();
		// These must exist before the crane is added, as its Awake looks them up by name.
		foreach (string name in new[] { "physics_frame_tracks", "physics_body", "exhaust particles", "cabin Camera", "mainCameraTarget", "physics_arm_1", "physics_arm_2", "physics_arm_3", "physics_bucket" })
			new GameObject(name);
		for (int i = 1; i <= 4; i++) new GameObject("physics_track_wheel_" + i, typeof(PhysicsJointDriver));
		CraneManager crane = Scene.Add<CraneManager>("crane", c => { c.excavatorMaterial = excavatorMaterial; c.wheelsMaterial = wheelsMaterial; });
		// On the crane's own object, so a TrackInput message sent there reaches the probe.
		crane.gameObject.AddComponent<TrackInputProbe>();
		// Done after Scene.Add, since the frame gets its Rigidbody only from the crane's Awake.
		for (int i = 1; i <= 4; i++)
			GameObject.Find("physics_track_wheel_" + i).GetComponent<ConfigurableJoint>().connectedBody = GameObject.Find("physics_frame_tracks").GetComponent<Rigidbody>();
		return crane;
	}

	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void AwakeMakesTheNamedPartsRigidbodiesWithTheirMaterialsAndParentsTheFollowersToTheBody()
	{
		Build();
		Rigidbody frame = Find("physics_frame_tracks").GetComponent<Rigidbody>();
		Assert.Equal(50, frame.mass);
		Assert.False(frame.isKinematic);
		Assert.Same(excavatorMaterial, Find("physics_frame_tracks").GetComponent<BoxCollider>().material);
		foreach (string name in new[] { "physics_body", "physics_arm_1", "physics_arm_2", "physics_arm_3" })
		{
			Assert.True(Find(name).GetComponent<MeshCollider>().convex);
			Assert.Same(excavatorMaterial, Find(name).GetComponent<MeshCollider>().material);
		}
		foreach (string name in new[] { "physics_arm_1", "physics_arm_2", "physics_arm_3", "physics_bucket" })
			Assert.Equal(0.1f, Find(name).GetComponent<Rigidbody>().mass);
		for (int i = 1; i <= 4; i++)
			Assert.Same(wheelsMaterial, Find("physics_track_wheel_" + i).GetComponent<MeshCollider>().material);
		foreach (string name in new[] { "exhaust particles", "cabin Camera", "mainCameraTarget" })
			Assert.Same(Find("physics_body").transform, Find(name).transform.parent);
	}

	[Fact]
	public void TheDriveAxesReachTheWheelDrivesAndTheTracks()
	{
		CraneManager crane = Build();
		EngineHost.SetAxis("Forward Backward", -1);
		EngineHost.SetAxis("Left Right", 1);
		EngineHost.Frame(0.02f);
		// One side gets forward plus turn, -1 + 1 = 0, and the other turn minus forward, 1 - (-1)
		// = 2; wheels 1 and 2 take the first, wheels 3 and 4 the second.
		for (int i = 1; i <= 4; i++)
			Assert.Equal(i <= 2 ? 0 : 2, Find("physics_track_wheel_" + i).GetComponent<PhysicsJointDriver>().forcedInput);
		Assert.Equal(new object[] { 0, 2 }, crane.GetComponent<TrackInputProbe>().inputs);
	}

	[Fact]
	public void TheCraneLockMakesTheFrameKinematicAndTheUnlockFreesIt()
	{
		CraneManager crane = Build();
		Rigidbody frame = Find("physics_frame_tracks").GetComponent<Rigidbody>();
		crane.setCraneLock(true);
		Assert.True(frame.isKinematic);
		crane.setCraneLock(false);
		Assert.False(frame.isKinematic);
		// The stub's SendMessage logs this text when no behaviour receives the message, so its
		// absence means the lock message found a receiver.
		Assert.DoesNotContain("SendMessage lockRigidbody has no receiver!", EngineHost.Log);
	}
}

public class JointDriveTests
{
	static PhysicsJointDriver Build(SwitchPositionStates switchToPosition, AxisList whichAxis)
	{
		Scene.Reset();
		// The body sits 5 units along +x and is rolled 30 degrees about z; the hold modes below
		// read these values.
		GameObject body = new GameObject("connected", typeof(Rigidbody));
		body.transform.position = new Vector3(5, 0, 0);
		body.transform.localRotation = Quaternion.Euler(0, 0, 30);
		PhysicsJointDriver driver = Scene.Add<PhysicsJointDriver>("pivot", d =>
		{
			d.speed = 90;
			d.switchToPosition = switchToPosition;
			d.whichAxis = whichAxis;
		});
		driver.GetComponent<ConfigurableJoint>().connectedBody = body.GetComponent<Rigidbody>();
		return driver;
	}

	[Fact]
	public void TheAxisDrivesTheTargetVelocityOnTheChosenDrive()
	{
		PhysicsJointDriver driver = Build(SwitchPositionStates.fromPosition, AxisList.xAxis);
		ConfigurableJoint joint = driver.GetComponent<ConfigurableJoint>();
		EngineHost.SetAxis("Horizontal", 1);
		EngineHost.Frame(0.02f);
		// 1.8 is the speed 90 times the 0.02 second step at full input.
		Assert.Equal(1.8f, joint.targetAngularVelocity.x, 4);
		Assert.Equal(JointDriveMode.Velocity, joint.angularXDrive.mode);
		driver.inverseInput = true;
		EngineHost.Frame(0.02f);
		Assert.Equal(-1.8f, joint.targetAngularVelocity.z, 4);

		// A new scene with the y axis chosen: the hold goes on the YZ drive and the X drive is
		// left off.
		driver = Build(SwitchPositionStates.fromPosition, AxisList.yAxis);
		joint = driver.GetComponent<ConfigurableJoint>();
		EngineHost.Frame(0.02f);
		Assert.Equal(JointDriveMode.Position, joint.angularYZDrive.mode);
		Assert.Equal(JointDriveMode.None, joint.angularXDrive.mode);
	}

	[Fact]
	public void NoInputHoldsThePositionTakenOnceFromTheConnectedBody()
	{
		PhysicsJointDriver driver = Build(SwitchPositionStates.fromPosition, AxisList.xAxis);
		ConfigurableJoint joint = driver.GetComponent<ConfigurableJoint>();
		EngineHost.Frame(0.02f);
		Assert.Equal(JointDriveMode.Position, joint.angularXDrive.mode);
		// The pivot is at the origin and the body due +x, a yaw of 90 degrees; moving the body
		// later leaves the target as it was, since it is read once.
		Assert.Equal(90, joint.targetRotation.eulerAngles.y, 3);
		joint.connectedBody.transform.position = new Vector3(0, 0, -5);
		EngineHost.Frame(0.02f);
		Assert.Equal(90, joint.targetRotation.eulerAngles.y, 3);

		joint = Build(SwitchPositionStates.fromDirection, AxisList.xAxis).GetComponent<ConfigurableJoint>();
		EngineHost.Frame(0.02f);
		// From direction copies the body's own 30 degree roll instead of aiming at it.
		Assert.Equal(30, joint.targetRotation.eulerAngles.z, 3);

		joint = Build(SwitchPositionStates.none, AxisList.xAxis).GetComponent<ConfigurableJoint>();
		EngineHost.Frame(0.02f);
		// With no hold mode, zero input gives a velocity drive at zero.
		Assert.Equal(JointDriveMode.Velocity, joint.angularXDrive.mode);
		Assert.Equal(Vector3.zero, joint.targetAngularVelocity);
	}
}
