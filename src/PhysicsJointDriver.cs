using UnityEngine;

/* 	PhysicsJointDriver
	This script controls pivots in physics-based rigs.
	Rotation axis, input, speed and switch behaviour (position or velocity), is customizable.
*/

[System.Serializable]
[RequireComponent(typeof(ConfigurableJoint))]
public class PhysicsJointDriver : MonoBehaviour {

	public string input = "Horizontal";			//This will serve us to modify the jointDrive mode. It corresponds to the name of our axis in our Input manager.
	public bool useInputBroker = false;
	public bool inverseInput = false;
	public float speed = 1;								//Speed multiplier.
	public AxisList whichAxis = AxisList.xAxis;			//Movement axis.
	//Default target rotation.
	public SwitchPositionStates switchToPosition = SwitchPositionStates.fromPosition;
	
	public float forcedInput = 0; // allows pivots to be moved by other scripts as well
	
	private float _velocity = 0;	// Velocity, based on inputs and speed.
	private JointDriveMode _jointDriveMode = JointDriveMode.Position;		// Joint drive mode, positional or velocity based.
	
	public virtual void Awake (){ // Activating this script resets the mode to velocity. This prevents our softJoint from stopping when the script is activated.
		SetDriveMode( JointDriveMode.Velocity );
	}
	
	public virtual void Update (){
		// RequireComponent keeps a ConfigurableJoint here, so there is no null check.
		ConfigurableJoint jointDrive = GetComponent<ConfigurableJoint>(); // cache ConfigurableJoint for efficiency and readability
		// Example: axis 1, forcedInput 0, speed 90 and deltaTime 0.02 give 1.8.
		if (useInputBroker == true)
			_velocity = ( InputBroker.GetAxis(input) + forcedInput ) * speed * Time.deltaTime;
		else
			_velocity = ( Input.GetAxis(input) + forcedInput ) * speed * Time.deltaTime;
		
		if( inverseInput == true )
			_velocity *= -1;
		
		// Check if we're using position or velocity based rotation.
		JointDriveMode tmpJointDriveMode = JointDriveMode.Velocity;		// Stores the calculated joint drive mode.	
		// Exact zero test: axis plus forcedInput must cancel to 0, or speed must be 0.
		if( _velocity == 0 && switchToPosition != SwitchPositionStates.none )		// Velocity will be 0 when there's no input.
			tmpJointDriveMode = JointDriveMode.Position;			// Position based rotation.
		
		if ( tmpJointDriveMode == JointDriveMode.Velocity ) {
			SetDriveMode( JointDriveMode.Velocity );		// Set joint drive mode to velocity.
			// SetDriveMode changes only the drive picked by whichAxis; all three components still
			// get the same value.
			jointDrive.targetAngularVelocity = new Vector3( _velocity, _velocity, _velocity ); 
		}

		else{	// Position based movement.
			// The hold target is taken once, on the frame the mode leaves velocity, and then kept
			// while input stays zero; Awake's velocity mode makes the first idle frame set it.
			if( _jointDriveMode != tmpJointDriveMode ){ // Only execute this if we're in a transitional state or the joint drive mode has changed.
				SetDriveMode( JointDriveMode.Position );		// Set joint drive mode to position.
				if( switchToPosition == SwitchPositionStates.fromPosition ){ // Switch from position.
					// Set target rotation based on distance between object and connected object.
					Vector3 distance = transform.InverseTransformPoint(jointDrive.connectedBody.transform.position);
					jointDrive.targetRotation = Quaternion.LookRotation(distance);
				}else if ( switchToPosition == SwitchPositionStates.fromDirection ) { // Switch from direction
					// Set target rotation based on the rotation of the connected body.
					Quaternion localRot = jointDrive.connectedBody.transform.localRotation;
					jointDrive.targetRotation = localRot;
				}
			}
		}
	}
	
	/// <summary>
	/// JointDrive is a struct, so it is copied, edited and assigned back; the stored mode feeds
	/// Update's transition test.
	/// </summary>
	public virtual void SetDriveMode(object aJointDriveMode){
		ConfigurableJoint jDrive = GetComponent<ConfigurableJoint>();
		if( whichAxis == AxisList.xAxis ){ 
			JointDrive xDrive = jDrive.angularXDrive;
			xDrive.mode = (JointDriveMode)aJointDriveMode;
			jDrive.angularXDrive = xDrive;
		}else{
			JointDrive yzDrive = jDrive.angularYZDrive;
			yzDrive.mode = (JointDriveMode)aJointDriveMode;
			jDrive.angularYZDrive = yzDrive;
		}
		_jointDriveMode = (JointDriveMode)aJointDriveMode;
	}

	public virtual void Main (){

	}

}
