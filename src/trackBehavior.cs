using UnityEngine;

/// <summary>
/// Places one pad on each vertex of path_Mesh and slides the pads around that closed vertex loop by
/// the distance the wheel has turned.
/// </summary>
[System.Serializable]
public class trackBehavior : MonoBehaviour
{
	//holder
	public string track_ref; //sides, left = 0, right =1
	
	//local game objects
	public GameObject track_GO;
	public GameObject pad_GO;
	public Transform wheel_T;

	//power object
	public Mesh path_Mesh;//The mesh holding all of the pads positions
	
	//parameters
	public bool inverseDirection = false;
	public bool debug = false;
	public Material debugMaterial;
	public Material OddMaterial;
	public Material EvenMaterial;

	//handling the track -- this is a polyline implementation
	private Transform[] pad_list;
	
	private int padCount; 		//nb pads
	private Vector3[] currentLocationPositionList; //array of Vector3
	
	private float unitValue ; 	//distance between pts
	private float travel = 0; //cumulative distance
	private float deltaLocation ;//a subdistance
	private int baseLocation ; 	//the floor value of the above
	private float remainingLocationOffset ; //param 
	
	//state of things
	private Quaternion lastRotation; 
	private float wheelRadius; 
	private float trackInputSign;
	
	//class methods
	public void Awake () 
	{
		buildPads ();
		
		lastRotation = wheel_T.localRotation;
		wheelRadius = wheel_T.GetComponent<MeshFilter>().mesh.bounds.extents.z ;
		// Uses the first gap for every gap, so the path vertices must be evenly spaced, and there
		// must be at least two.
		unitValue = (path_Mesh.vertices[1]-path_Mesh.vertices[0]).magnitude; 
	}

    /// <summary>
    /// Only track_ref "left" reads index 0; any other value reads index 1. A zero input returns
    /// early, so the last nonzero sign stays in force.
    /// </summary>
    public void TrackInput(object inputs)
    {
    	var inputList = (System.Collections.IList)inputs;
    	if (track_ref=="left"){
    		if(System.Convert.ToSingle(inputList[0]) == 0) return; 
           trackInputSign= Mathf.Sign(System.Convert.ToSingle(inputList[0]));
    	} else {
        	if(System.Convert.ToSingle(inputList[1]) == 0) return; 
           trackInputSign= Mathf.Sign(System.Convert.ToSingle(inputList[1]));
        }
    }

	public void LateUpdate()
	{
		CheckForTrackUpdate ();
	}
	
	public void CheckForTrackUpdate ()
	{
		if (wheel_T.localRotation != lastRotation)
		{
			// Quaternion.Angle is unsigned, so the direction comes only from trackInputSign. The
			// arc length is radians times radius: 90° on a radius of 0.5 gives 0.785.
			float angleDifference = Quaternion.Angle (lastRotation, wheel_T.localRotation);
			float trackDelta = trackInputSign * angleDifference * Mathf.Deg2Rad * wheelRadius;
			//ajout si la sens de route est inversé
			if (inverseDirection) trackDelta = -trackDelta;
			translateTrack(trackDelta);
			lastRotation = wheel_T.localRotation;
		}
	}

	public void translateTrack (object aDeltaDistance) {
		//A function to put the pads relative to the distance of the wheel traveled
		//we assume that wheels don't lose grip (guaranteed by our physics hack)
		//Output: updated transforms, given a delta angle (Wheel),  and a delta_unit_value (pads)

		//compute the position to reach.
		travel +=System.Convert.ToSingle(aDeltaDistance); //make it cumulative
		// For example, unitValue 0.2, padCount 40 and travel 1.3 give base 6 and offset 0.5.
		// Travel -1.3 gives base 33 and offset 0.5: location padCount + d.
		deltaLocation = travel/unitValue;//how many pts this change amounts to
		
		baseLocation= (int)(Mathf.Abs(deltaLocation) % padCount);  //the actual location
		remainingLocationOffset = deltaLocation % padCount - Mathf.Sign(deltaLocation)*baseLocation; //how far we are toward the next point
		if (!(deltaLocation>=0)) {
			// One vertex back, with the offset counted from it: when the remainder is zero the
			// offset is 1, which lands on the vertex itself.
			baseLocation = padCount - baseLocation - 1;
			remainingLocationOffset = 1 + remainingLocationOffset;
		}
		//update positions
		updatePadsTransform();
	}

	public void updatePadsTransform(){
		computeCurrentLocationPosition(); //update shared array

		// move and position pads on the track
		for (int i=0;i<padCount;i++){
			// Reads index i+1, so the list holds padCount+1 entries and the last one copies the
			// first to close the loop.
			pad_list[i].localPosition=Vector3.Lerp(currentLocationPositionList[i],
			                                     currentLocationPositionList[i+1],
			                                     remainingLocationOffset);
		}
		//Orient the transform
		OrientPads("");
	}
	
	public void computeCurrentLocationPosition () {
		// we've travelled (offset) units while padCount translations happened
		int bloc;

		for(int i_pad = 0 ; i_pad < padCount;i_pad++) 
		{
			bloc=(i_pad+baseLocation) % padCount; 						//this is where we are, in terms of the number of pad
			currentLocationPositionList[i_pad] = path_Mesh.vertices[bloc] ; //assign the matching pos
		}
		
		// this is for the interpolation to previous to next
		currentLocationPositionList[currentLocationPositionList.Length-1] = currentLocationPositionList[0];
	}

	//utilities
	public Vector3 getLocationPosition (int location) {
		//convert the point number to a position in meters. We remove the first point
		if (location==0){
			location= padCount; //wrap around the point array size (check with the mesh generation)
		}
		location = (int)(Mathf.Max( 1f, Mathf.Abs(location) ) % padCount);
		
		if(Mathf.Sign(location) == 0 ){
			location = padCount - location ;
		}
		
		if(debug)Debug.Log("location :"+location);
		return (path_Mesh.vertices[location]); 
	}
	
	//constructors
	public void buildPads() {
		//Create the pad_list instances 
		Vector3[] path_vertices = path_Mesh.vertices;
		Mesh meshPad = pad_GO.GetComponent<MeshFilter>().mesh;
		Transform myTransform = track_GO.GetComponent<Transform>();
		// Every path vertex gets one pad.
		padCount = path_vertices.Length ;
		pad_list = new Transform[padCount];
		
		//real locations : one more than the limit, to facilitate the lerp
		currentLocationPositionList=new Vector3[padCount+1]; 
		
		//put the pads
		for( int i = 0 ; i<padCount ; i++) {
			//store a new instance of the pad
			GameObject padInstance = (GameObject)Instantiate(pad_GO, Vector3.zero , Quaternion.identity);  //no need to insert it anywhere
			padInstance.name = "pad "+i;
			// Pad materials alternate by index parity. When debug is set, pad 0 uses debugMaterial
			// so the start of the loop can be seen.
			if (i%2!=0)padInstance.renderer.material = OddMaterial ;
			else padInstance.renderer.material = EvenMaterial ;
			if(i==0 && debug)padInstance.renderer.material = debugMaterial ;
		
			//assign the parent
			Transform t = padInstance.GetComponent<Transform>();
			t.parent = myTransform;
			
			//set the transform : translation + orientation
			t.localScale = Vector3.one;
			t.localPosition = path_vertices[i];
			Vector3 angles = t.localEulerAngles;
			angles.x = 270;
			t.localEulerAngles = angles;
			angles = t.localEulerAngles;
			angles.y = 180;
			t.localEulerAngles = angles;
			
			//store the handle
			pad_list[i] = t;
		}
		
		OrientPads("reset");
		// Hidden only after cloning, so the clones are created active while the template itself
		// stops rendering.
		pad_GO.active=false;
	}

	/// <summary>
	/// Each pad points at the pad before it, and pad 0 wraps to the last one. "reset" takes the up
	/// axis from the pad's own -right, and otherwise from that neighbour's right.
	/// </summary>
	public void OrientPads(object aReset) {
		for (int i=0; i<padCount; i++) 
		{
			Transform pad = pad_list[i];
			Transform nextPad = null;
			
			int next_index = i-1;
			if(next_index<0)next_index=pad_list.Length-1;

			nextPad = pad_list[next_index];
			Vector3 lVector = nextPad.position - pad.position;
			Vector3 normal = Vector3.zero;
			if(Equals(aReset, "reset")) 
				normal = Vector3.Cross(lVector,-pad.right); //for a perfect init
			else
				normal = Vector3.Cross(lVector,nextPad.right);
			pad.rotation = Quaternion.LookRotation(lVector,normal);
		}
	}
}
