// The start: plays the engine's part for the simulator's two scenes. The engine is not rebuilt and
// no scene files are written: this builds in code the objects that the scripts expect (missing art
// is a blank placeholder), adds the scripts, and runs frames through the engine stand-in, printing
// what a player would see.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Made once and given to excavatorSound on each build of the training area; the audio report
	/// near the end prints these names for each AudioSource's clip.
	/// </summary>
	static readonly AudioClip idleClip = new AudioClip { name = "engine idle" }, highClip = new AudioClip { name = "engine high" }, subClip = new AudioClip { name = "engine sub" };

	/// <summary>
	/// Plays scene 0 until its scripts ask for level 1, then drives the excavator in scene 1 and
	/// prints the results; scripts act only inside EngineHost.Frame calls.
	/// </summary>
	public static void Main()
	{
		// Reset also clears Levels, so the level 1 builder has to be registered after it.
		EngineHost.Reset();
		// EngineHost runs this builder at the end of the frame in which Application.LoadLevel(1)
		// is called, after destroying the root objects not flagged DontSave.
		EngineHost.Levels[1] = BuildTrainingArea;
		BuildLoadingScreen();
		Console.WriteLine("== Scene 0: the loading screen");
		// A level with no progress set reads as fully streamed (1), so level 2 is set to half
		// while level 1 is stepped below.
		EngineHost.SetStreamProgress(2, 0.5f);
		// Five passes (0, 25, 50, 75, 100), each a 0.1 s frame, so Time.time is 0.5 when the loop
		// ends.
		for (int percent = 0; percent <= 100; percent += 25)
		{
			// Dividing by 100f keeps the fraction; integer division would give 0 at every step but
			// 100.
			EngineHost.SetStreamProgress(1, percent / 100f);
			EngineHost.Frame(0.1f);
			Console.WriteLine("level 1 streamed " + percent + "%");
		}
		// LastGUI holds only the last frame's OnGUI pass, since each Frame replaces it.
		foreach (Drawn d in EngineHost.LastGUI) Console.WriteLine("  " + d);
		while (EngineHost.LoadedLevel != 1 && Time.time < 20) EngineHost.Frame(0.1f);
		// The wait loop above gives up at 20 s of game time; if level 1 never loaded, this prints
		// level 0.
		Console.WriteLine("the countdown loaded level " + EngineHost.LoadedLevel + " at " + Time.time.ToString("F1") + " s");

		Console.WriteLine("== Scene 1: the training area");
		Transform pad = GameObject.Find("pad 0").transform;
		Console.WriteLine("left track pad 0 at " + pad.localPosition);
		// An axis keeps its value across frames until set again or Reset, so all 60 frames below
		// drive forward; each batch of 30 frames at 0.02 s is 0.6 s of game time.
		EngineHost.SetAxis("Forward Backward", 1);
		for (int i = 0; i < 30; i++) PhysicsFrame(0.02f);
		// These statics are read by the scripts on later frames, so the change shows only in the
		// second batch.
		GameManager.engineLoad = 10;
		GameManager.showReflection = false;
		for (int i = 0; i < 30; i++) PhysicsFrame(0.02f);
		Console.WriteLine("after driving, left track pad 0 at " + pad.localPosition);
		Console.WriteLine("wheel 1 forcedInput: " + GameObject.Find("physics_track_wheel_1").GetComponent<PhysicsJointDriver>().forcedInput);
		Console.WriteLine("following camera at " + GameObject.Find("Main Camera").transform.position + ", its target at " + GameObject.Find("mainCameraTarget").transform.position);
		// This builder adds no AudioSource, so each one listed was added by the scripts on the
		// excavator.
		foreach (AudioSource s in GameObject.Find("excavator").GetComponents<AudioSource>())
			Console.WriteLine(s.clip.name + " pitch " + s.pitch.ToString("F3") + ", volume " + s.volume);
		Console.WriteLine("water shows: " + GameObject.Find("water").renderer.enabled + ", ground shows: " + GameObject.Find("ground").renderer.enabled);
		Transform endEffector = GameObject.Find("bucket tip").transform, target = GameObject.Find("arm target").transform;
		Console.WriteLine("arm IK: bucket tip " + endEffector.position + ", target " + target.position);
		foreach (Drawn d in EngineHost.LastGUI) Console.WriteLine("  " + d);
		// The click answers only in the next OnGUI pass; Frame clears it afterwards whether or not
		// a control matched.
		EngineHost.Click("");
		EngineHost.Frame(0.02f);
		Console.WriteLine("quit requested: " + EngineHost.QuitRequested);
	}

	/// <summary>One frame, then each wheel turns about its x axis as its joint's target velocity asks, as the physics engine would.</summary>
	static void PhysicsFrame(float deltaTime)
	{
		// The scripts run first, so the target velocity read below is the one set in this frame.
		EngineHost.Frame(deltaTime);
		for (int i = 1; i <= 4; i++)
		{
			Transform wheel = GameObject.Find("physics_track_wheel_" + i).transform;
			ConfigurableJoint joint = wheel.GetComponent<ConfigurableJoint>();
			// Only velocity-driven joints turn the wheel; x is taken as radians per second, so 2π
			// rad/s over a 0.02 s frame turns 7.2 degrees, and multiplying on the right turns
			// about the wheel's own x axis.
			if (joint.angularXDrive.mode == JointDriveMode.Velocity)
				wheel.localRotation = wheel.localRotation * Quaternion.Euler(joint.targetAngularVelocity.x * Mathf.Rad2Deg * deltaTime, 0, 0);
		}
	}

	static void BuildLoadingScreen()
	{
		GameObject gui = new GameObject("GUI") { active = false };
		languageManager languages = gui.AddComponent<languageManager>();
		languages.flagEnglish = new Texture { name = "flagEnglish" };
		languages.flagFrench = new Texture { name = "flagFrench" };
		languages.flagRussian = new Texture { name = "flagRussian" };
		gui.AddComponent<intro_GUI>().logitechGamePadTexture = new Texture { name = "logitechGamePad" };
		gui.AddComponent<quit_gui>();
		gui.AddComponent<showfps>();
		gui.AddComponent<help_gui>();
		gui.AddComponent<watermark>().aTexture = new Texture { name = "watermark" };
		gui.active = true;
	}

	/// <summary>
	/// The parent is set before the local position, so the position is relative to the parent; with
	/// a null parent it is a world position.
	/// </summary>
	static GameObject Part(string name, Transform parent, Vector3 localPosition, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>A closed loop of evenly spaced points: a regular polygon in the y-z plane.</summary>
	static Mesh Loop(int count, float radius)
	{
		Vector3[] vertices = new Vector3[count];
		// Vertex i lies at angle 2πi/count from +z toward +y, with x = 0; for count 8 and radius
		// 0.5, vertex 2 is (0, 0.5, 0).
		for (int i = 0; i < count; i++)
			vertices[i] = new Vector3(0, radius * (float)Math.Sin(2 * Math.PI * i / count), radius * (float)Math.Cos(2 * Math.PI * i / count));
		return new Mesh { vertices = vertices };
	}

	/// <summary>
	/// Later steps look up parts made earlier in this method by name, so the building order
	/// matters.
	/// </summary>
	static void BuildTrainingArea()
	{
		GameObject frame = Part("physics_frame_tracks", null, new Vector3(0, 1, 0));
		GameObject body = Part("physics_body", null, new Vector3(0, 2, 0));
		Part("exhaust particles", null, new Vector3(0.5f, 3, -1));
		Part("cabin Camera", null, new Vector3(0.5f, 2.8f, 0.5f));
		Part("mainCameraTarget", null, new Vector3(0, 2.5f, 0));
		for (int i = 1; i <= 3; i++) Part("physics_arm_" + i, null, new Vector3(0, 2, i));
		Part("physics_bucket", null, new Vector3(0, 1, 4));
		// Slot 0 stays null so wheels are indexed 1 to 4 as in their names; the joint loop below
		// skips it by the truth test.
		Transform[] wheels = new Transform[5];
		for (int i = 1; i <= 4; i++)
		{
			// Wheels 1 and 2 sit on the left (x = -1.2), 3 and 4 on the right; odd wheels at z =
			// 1.5, even at z = -1.5, so wheel 4 is at (1.2, 0.5, -1.5).
			GameObject wheel = Part("physics_track_wheel_" + i, null, new Vector3(i <= 2 ? -1.2f : 1.2f, 0.5f, i % 2 == 0 ? -1.5f : 1.5f), typeof(MeshFilter));
			wheel.GetComponent<MeshFilter>().mesh = Loop(8, 0.5f);
			PhysicsJointDriver drive = wheel.AddComponent<PhysicsJointDriver>();
			drive.input = "wheel " + i;
			drive.speed = 360;
			wheels[i] = wheel.transform;
		}

		GameObject crane = new GameObject("excavator") { active = false };
		CraneManager manager = crane.AddComponent<CraneManager>();
		manager.excavatorMaterial = new PhysicMaterial { name = "excavator" };
		manager.wheelsMaterial = new PhysicMaterial { name = "wheels" };
		// Both tracks are trackBehavior components on the same object, told apart by track_ref.
		foreach (string side in new[] { "left", "right" })
		{
			trackBehavior track = crane.AddComponent<trackBehavior>();
			track.track_ref = side;
			track.track_GO = Part(side + " track", null, new Vector3(side == "left" ? -1.2f : 1.2f, 0.5f, 0));
			track.pad_GO = Part(side + " pad", null, Vector3.zero, typeof(MeshFilter), typeof(MeshRenderer));
			// The two vertices are opposite corners of a pad 0.6 wide, 0.05 high and 0.2 deep.
			track.pad_GO.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(-0.3f, 0, -0.1f), new Vector3(0.3f, 0.05f, 0.1f) } };
			track.path_Mesh = Loop(40, 1.5f);
			// Each track gets the z = 1.5 wheel of its own side: wheel 1 on the left, wheel 3 on
			// the right.
			track.wheel_T = wheels[side == "left" ? 1 : 3];
			track.OddMaterial = new Material { name = "pad odd" };
			track.EvenMaterial = new Material { name = "pad even" };
		}
		excavatorSound sound = crane.AddComponent<excavatorSound>();
		sound.whichParent = crane;
		sound.engineIdleSound = idleClip;
		sound.engineHighSound = highClip;
		sound.engineSubSound = subClip;
		sound.idleExteriorVolume = 0.6f; sound.highExteriorVolume = 0.4f; sound.subExteriorVolume = 0.3f;
		sound.idleCabinVolume = 0.3f; sound.highCabinVolume = 0.2f; sound.subCabinVolume = 0.5f;
		crane.active = true;
		foreach (Transform wheel in wheels)
			if (wheel) wheel.GetComponent<ConfigurableJoint>().connectedBody = frame.GetComponent<Rigidbody>();

		GameObject arm = new GameObject("arm") { active = false };
		// With no rotation the pivot is at (0, 2, 1), the link at (0, 2, 3) and the tip at (0, 2,
		// 5); the target at (0, 1, 4) is √10 ≈ 3.16 from the pivot, within the 4-unit reach of the
		// two 2-unit segments.
		GameObject pivot = Part("arm pivot", null, new Vector3(0, 2, 1));
		GameObject link = Part("arm link", pivot.transform, new Vector3(0, 0, 2));
		Transform tip = Part("bucket tip", link.transform, new Vector3(0, 0, 2)).transform;
		Transform target = Part("arm target", null, new Vector3(0, 1, 4)).transform;
		LimbIKSolver solver = arm.AddComponent<LimbIKSolver>();
		solver.pivot_GO = pivot; solver.link_GO = link; solver.link_EndEffector = tip; solver.targetTransform = target;
		PistonKinematic piston = arm.AddComponent<PistonKinematic>();
		// Each half of the piston is a child of a different limb, so it moves with that limb.
		piston.modelA_T = Part("piston cylinder", pivot.transform, new Vector3(0, 0.5f, 0.5f)).transform;
		piston.modelB_T = Part("piston rod", link.transform, new Vector3(0, 0.5f, 1)).transform;
		arm.active = true;

		GameObject cameraTarget = GameObject.Find("mainCameraTarget");
		Part("Main Camera", null, new Vector3(0, 5, -10), typeof(SmoothFollow)).GetComponent<SmoothFollow>().target = cameraTarget.transform;
		Part("Orbit Camera", null, new Vector3(0, 5, -10), typeof(MouseOrbit)).GetComponent<MouseOrbit>().target = cameraTarget.transform;
		Part("Look Camera", null, new Vector3(10, 5, 0), typeof(SmoothLookAt)).GetComponent<SmoothLookAt>().target = body.transform;

		GameObject ground = new GameObject("reflective ground") { active = false };
		ReflectiveGround reflective = ground.AddComponent<ReflectiveGround>();
		reflective.mat1 = new Material { name = "floor 1" };
		reflective.mat2 = new Material { name = "floor 2" };
		ground.active = true;

		// Water and ground are children of the object holding reflection_switch, so a message it
		// broadcasts reaches their switch scripts.
		GameObject switches = new GameObject("reflections", typeof(reflection_switch));
		Part("water", switches.transform, Vector3.zero, typeof(MeshRenderer), typeof(waterSwitch));
		Part("ground", switches.transform, Vector3.zero, typeof(MeshRenderer), typeof(simpleGroundSwitch));
		// The load destroyed scene 0's root objects not flagged DontSave, so this scene gets its
		// own quit_gui.
		new GameObject("GUI", typeof(quit_gui));
	}
}
