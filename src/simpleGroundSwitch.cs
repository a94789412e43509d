/*
 * Hides this object's MeshRenderer while reflections are shown, and shows it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class simpleGroundSwitch : MonoBehaviour{
    public void showReflection(bool show){
        (GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = !show; 
    }
}
