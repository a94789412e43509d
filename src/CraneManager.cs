/*
 * At start-up, every moving excavator part is found in the scene by name and given a new collider
 * and Rigidbody through buildRB, then has its physics settings written, mostly through late-bound
 * property setters. Exhaust, cab camera and camera target are re-parented to the body. Each frame,
 * Update turns the two drive axes into whole-number left and right track values and pushes them to
 * the four wheels' PhysicsJointDriver components. Locking reaches the frame through a
 * lockRigidbody message, so Awake must have stored frame_RB before setCraneLock is first called.
 */
using System;


using UnityEngine;
using UnityScript.Lang;
using Runtime = Boo.Lang.Runtime;

/// <summary>
/// Turns the named excavator parts into rigidbodies at start-up and maps the two drive axes onto
/// the four track wheels.
/// </summary>
[Serializable]
public class CraneManager : MonoBehaviour
{
	/// <summary>
	/// Physic material given to the colliders of the frame, body, three arm parts and bucket.
	/// </summary>
	public PhysicMaterial excavatorMaterial;

	/// <summary>
	/// Physic material given to the colliders of the four track wheels.
	/// </summary>
	public PhysicMaterial wheelsMaterial;

	private Transform _craneStartTransform;

	//
	// Physics (rigidbody objects)
	//
	private Rigidbody frame_RB;

	private bool _craneLock;

	//
	// functions
	//
	public virtual void Awake()
	{
		// GameObject.Find returns null for a missing name, so every object named here must exist
		// in the scene or Awake throws.
		GameObject frame_GO = GameObject.Find("physics_frame_tracks");
		// buildRB adds the BoxCollider before the Rigidbody and returns the Rigidbody as object,
		// which is cast here because lockRigidbody later needs it typed.
		frame_RB = (Rigidbody)this.buildRB(frame_GO, typeof(BoxCollider));
		// The property is set by name at run time, so a misspelt name fails only when Awake runs.
		Runtime.RuntimeServices.SetProperty(frame_RB.GetComponent(typeof(BoxCollider)), "material", excavatorMaterial);
		// Non-kinematic, so physics moves the frame; lockRigidbody can later flip this to hold it
		// still.
		frame_RB.isKinematic = false;
		// The frame is 500 times heavier than each arm part, 50 against 0.1.
		frame_RB.mass = 50;
		// Zero angular drag leaves the rigidbody no rotational damping of its own.
		frame_RB.angularDrag = 0;
		// Interpolation smooths the drawn position between fixed physics steps.
		frame_RB.interpolation = RigidbodyInterpolation.Interpolate;
		GameObject body_GO = GameObject.Find("physics_body");
		// The body's Rigidbody stays typed as object, so every setting below goes through
		// late-bound SetProperty calls.
		object body_RB = this.buildRB(body_GO, typeof(MeshCollider));
		// Convex is set on the body, arms and wheels; only the bucket below is left non-convex.
		Runtime.RuntimeServices.SetProperty((object)body_GO.GetComponent(typeof(MeshCollider)), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)body_GO.GetComponent(typeof(MeshCollider)), "material", excavatorMaterial);
		// No mass is set for the body, so it keeps the Rigidbody default of 1.
		Runtime.RuntimeServices.SetProperty(body_RB, "isKinematic", (object)false);
		Runtime.RuntimeServices.SetProperty(body_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(body_RB, "interpolation", RigidbodyInterpolation.Interpolate);
		GameObject exhaust_GO = GameObject.Find("exhaust particles");
		// Exhaust, cab camera and camera target are parented to the body so they follow it once
		// physics moves it.
		Runtime.RuntimeServices.SetProperty((object)exhaust_GO.GetComponent(typeof(Transform)), "parent", (object)body_GO.GetComponent(typeof(Transform)));
		GameObject cabCamera_GO = GameObject.Find("cabin Camera");
		Runtime.RuntimeServices.SetProperty((object)cabCamera_GO.GetComponent(typeof(Transform)), "parent", (object)body_GO.GetComponent(typeof(Transform)));
		GameObject mainCameraTarget = GameObject.Find("mainCameraTarget");
		Runtime.RuntimeServices.SetProperty((object)mainCameraTarget.GetComponent(typeof(Transform)), "parent", (object)body_GO.GetComponent(typeof(Transform)));
		// Unlike arms 2 and 3 and the bucket, arm 1 gets no interpolation setting.
		GameObject arm_1_GO = GameObject.Find("physics_arm_1");
		object arm_1_RB = this.buildRB(arm_1_GO, typeof(MeshCollider));
		Runtime.RuntimeServices.SetProperty((object)arm_1_GO.GetComponent(typeof(MeshCollider)), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)arm_1_GO.GetComponent(typeof(MeshCollider)), "material", excavatorMaterial);
		Runtime.RuntimeServices.SetProperty(arm_1_RB, "isKinematic", (object)false);
		Runtime.RuntimeServices.SetProperty(arm_1_RB, "mass", (object)0.1f);
		Runtime.RuntimeServices.SetProperty(arm_1_RB, "angularDrag", (object)0);
		GameObject arm_2_GO = GameObject.Find("physics_arm_2");
		object arm_2_RB = this.buildRB(arm_2_GO, typeof(MeshCollider));
		// Here the collider is fetched through the Rigidbody; both sit on the same object, so it
		// is the same MeshCollider reached through arm_2_GO.
		Runtime.RuntimeServices.SetProperty((object)Runtime.RuntimeServices.Invoke(arm_2_RB, "GetComponent", new object[1]{typeof(MeshCollider)}), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)arm_2_GO.GetComponent(typeof(MeshCollider)), "material", excavatorMaterial);
		Runtime.RuntimeServices.SetProperty(arm_2_RB, "isKinematic", (object)false);
		Runtime.RuntimeServices.SetProperty(arm_2_RB, "mass", (object)0.1f);
		Runtime.RuntimeServices.SetProperty(arm_2_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(arm_2_RB, "interpolation", RigidbodyInterpolation.Interpolate);
		GameObject arm_3_GO = GameObject.Find("physics_arm_3");
		object arm_3_RB = this.buildRB(arm_3_GO, typeof(MeshCollider));
		Runtime.RuntimeServices.SetProperty((object)Runtime.RuntimeServices.Invoke(arm_3_RB, "GetComponent", new object[1]{typeof(MeshCollider)}), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)arm_3_GO.GetComponent(typeof(MeshCollider)), "material", excavatorMaterial);
		Runtime.RuntimeServices.SetProperty(arm_3_RB, "isKinematic", (object)false);
		Runtime.RuntimeServices.SetProperty(arm_3_RB, "mass", (object)0.1f);
		Runtime.RuntimeServices.SetProperty(arm_3_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(arm_3_RB, "interpolation", RigidbodyInterpolation.Interpolate);
		GameObject arm_bucket_GO = GameObject.Find("physics_bucket");
		object bucket_RB = this.buildRB(arm_bucket_GO, typeof(MeshCollider));
		// The bucket's collider is set non-convex, unlike every other mesh collider here.
		Runtime.RuntimeServices.SetProperty((object)Runtime.RuntimeServices.Invoke(bucket_RB, "GetComponent", new object[1]{typeof(MeshCollider)}), "convex", false);
		// Continuous dynamic detection keeps the bucket from passing through thin colliders
		// between physics steps.
		Runtime.RuntimeServices.SetProperty((object)bucket_RB, "collisionDetectionMode", CollisionDetectionMode.ContinuousDynamic);
		Runtime.RuntimeServices.SetProperty((object)arm_bucket_GO.GetComponent(typeof(MeshCollider)), "material", excavatorMaterial);
		Runtime.RuntimeServices.SetProperty(bucket_RB, "isKinematic", (object)false);
		Runtime.RuntimeServices.SetProperty(bucket_RB, "mass", (object)0.1f);
		Runtime.RuntimeServices.SetProperty(bucket_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(bucket_RB, "interpolation", RigidbodyInterpolation.Interpolate);
		GameObject wheel_1_GO = GameObject.Find("physics_track_wheel_1");
		// Wheels keep the default mass and kinematic setting and use wheelsMaterial instead of
		// excavatorMaterial.
		object wheel_1_RB = this.buildRB(wheel_1_GO, typeof(MeshCollider));
		// Each wheel keeps its collider fetched through its Rigidbody, as the arm parts do.
		Runtime.RuntimeServices.SetProperty((object)Runtime.RuntimeServices.Invoke(wheel_1_RB, "GetComponent", new object[1]{typeof(MeshCollider)}), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)wheel_1_GO.GetComponent(typeof(MeshCollider)), "material", wheelsMaterial);
		Runtime.RuntimeServices.SetProperty(wheel_1_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(wheel_1_RB, "interpolation", RigidbodyInterpolation.Interpolate);
		GameObject wheel_2_GO = GameObject.Find("physics_track_wheel_2");
		object wheel_2_RB = this.buildRB(wheel_2_GO, typeof(MeshCollider));
		Runtime.RuntimeServices.SetProperty((object)Runtime.RuntimeServices.Invoke(wheel_2_RB, "GetComponent", new object[1]{typeof(MeshCollider)}), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)wheel_2_GO.GetComponent(typeof(MeshCollider)), "material", wheelsMaterial);
		Runtime.RuntimeServices.SetProperty(wheel_2_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(wheel_2_RB, "interpolation", RigidbodyInterpolation.Interpolate);
		GameObject wheel_3_GO = GameObject.Find("physics_track_wheel_3");
		object wheel_3_RB = this.buildRB(wheel_3_GO, typeof(MeshCollider));
		Runtime.RuntimeServices.SetProperty((object)Runtime.RuntimeServices.Invoke(wheel_3_RB, "GetComponent", new object[1]{typeof(MeshCollider)}), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)wheel_3_GO.GetComponent(typeof(MeshCollider)), "material", wheelsMaterial);
		Runtime.RuntimeServices.SetProperty(wheel_3_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(wheel_3_RB, "interpolation", RigidbodyInterpolation.Interpolate);
		GameObject wheel_4_GO = GameObject.Find("physics_track_wheel_4");
		object wheel_4_RB = this.buildRB(wheel_4_GO, typeof(MeshCollider));
		Runtime.RuntimeServices.SetProperty((object)Runtime.RuntimeServices.Invoke(wheel_4_RB, "GetComponent", new object[1]{typeof(MeshCollider)}), "convex", (object)true);
		Runtime.RuntimeServices.SetProperty((object)wheel_4_GO.GetComponent(typeof(MeshCollider)), "material", wheelsMaterial);
		Runtime.RuntimeServices.SetProperty((object)wheel_4_GO.GetComponent(typeof(MeshCollider)), "material", wheelsMaterial);
		Runtime.RuntimeServices.SetProperty(wheel_4_RB, "angularDrag", (object)0);
		Runtime.RuntimeServices.SetProperty(wheel_4_RB, "interpolation", RigidbodyInterpolation.Interpolate);
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// True holds the frame in place and false releases it.
	/// </summary>
	public virtual void setCraneLock(bool aLock)
	{
		_craneLock = aLock;
		// Axes are reset so a held stick does not carry over the lock change; lockRigidbody goes
		// to every script on this object, and this class's own lockRigidbody locks the frame.
		InputBroker.ResetInputAxes();
		SendMessage("lockRigidbody", aLock);
	}

	/// <summary>
	/// Kinematic, the frame ignores forces and collisions until released; frame_RB is null before
	/// Awake, so calling this earlier throws.
	/// </summary>
	public virtual void lockRigidbody(bool aLock)
	{
		frame_RB.isKinematic = aLock;
	}

	//
	// events
	//
	public virtual void Update()
	{
		// The forward axis is negated, so a positive axis value gives a negative drive value.
		float fw = -Input.GetAxis("Forward Backward");
		float lr = Input.GetAxis("Left Right");
		// The driver component is looked up by its class name as a string, so no compile-time
		// reference to that type is needed.
		string PROP_NAME = ("PhysicsJointDriver");
		int leftWheelsForcedInput = 0;
		int rightWheelsForcedInput = 0;
		// With both axes at zero the sums below would be zero anyway, so the guard does not change
		// the result.
		if (fw != 0 || lr != 0)
		{
			// Tank-style mixing, cut toward zero by the int cast: fw 1 with lr 1 gives left 0 and
			// right 2, while fw 0.7 with lr 0.2 gives 0 on both sides.
			leftWheelsForcedInput = (int)(fw - lr);
			// With axes from -1 to 1, each side ranges from -2 to 2 after truncation.
			rightWheelsForcedInput = (int)(fw + lr);
		}
		// Sent every frame, including zeros when both axes are centred.
		SendMessage("TrackInput", new UnityScript.Lang.Array(new object[2]{leftWheelsForcedInput, rightWheelsForcedInput}));
		// The wheels are found again by name every frame rather than kept from Awake.
		GameObject pivot1 = GameObject.Find("physics_track_wheel_1");
		// Wheels 1 and 2 take the left value and 3 and 4 the right; the drive script is looked up
		// by its class name, PhysicsJointDriver.
		Runtime.RuntimeServices.SetProperty((object)pivot1.GetComponent(PROP_NAME), "forcedInput", (object)leftWheelsForcedInput);
		// Continuous dynamic detection is applied to each wheel again every frame.
		Runtime.RuntimeServices.SetProperty((object)pivot1.GetComponent(typeof(Rigidbody)), "collisionDetectionMode", CollisionDetectionMode.ContinuousDynamic);
		GameObject pivot2 = GameObject.Find("physics_track_wheel_2");
		Runtime.RuntimeServices.SetProperty((object)pivot2.GetComponent(PROP_NAME), "forcedInput", (object)leftWheelsForcedInput);
		Runtime.RuntimeServices.SetProperty((object)pivot2.GetComponent(typeof(Rigidbody)), "collisionDetectionMode", CollisionDetectionMode.ContinuousDynamic);
		// Wheels 3 and 4 take the right-side value.
		GameObject pivot3 = GameObject.Find("physics_track_wheel_3");
		Runtime.RuntimeServices.SetProperty((object)pivot3.GetComponent(PROP_NAME), "forcedInput", (object)rightWheelsForcedInput);
		Runtime.RuntimeServices.SetProperty((object)pivot3.GetComponent(typeof(Rigidbody)), "collisionDetectionMode", CollisionDetectionMode.ContinuousDynamic);
		GameObject pivot4 = GameObject.Find("physics_track_wheel_4");
		Runtime.RuntimeServices.SetProperty((object)pivot4.GetComponent(PROP_NAME), "forcedInput", (object)rightWheelsForcedInput);
		Runtime.RuntimeServices.SetProperty((object)pivot4.GetComponent(typeof(Rigidbody)), "collisionDetectionMode", CollisionDetectionMode.ContinuousDynamic);
	}

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object buildRB(object theGO, object theCollider)
	{
		// AddComponent(Type) is found by reflection on the object's runtime type, so theCollider
		// must be a Type. The collider is added before the Rigidbody.
		theGO.GetType().GetMethod("AddComponent", new Type[1]{typeof(Type)}).Invoke(theGO, new object[1]{theCollider});
		object rb = theGO.GetType().GetMethod("AddComponent", new Type[1]{typeof(Type)}).Invoke(theGO, new object[1]{typeof(Rigidbody)});
		// The new Rigidbody is returned as object, so callers either cast it or set its properties
		// by name.
		return rb;
	}

	public virtual void Main()
	{
	}
}
