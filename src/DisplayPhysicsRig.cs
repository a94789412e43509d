/*
 * Stores rig materials, a key string and a false flag; Awake, Update and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class DisplayPhysicsRig : MonoBehaviour {

	public UnityEngine.Material[] rigMaterials;
	public string showRigMaterialsKey = "m";
	
	private bool _showRigMaterials = false;
	
	public virtual void  Awake (){

	}
	
	public virtual void  Update (){

	}
	
	public virtual void  Main (){

	}

}
