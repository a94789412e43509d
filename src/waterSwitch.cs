/*
 * Enables this object's MeshRenderer only while reflections are shown.
 */
using UnityEngine;

[System.Serializable]
public class waterSwitch : MonoBehaviour{
    public void showReflection (bool show)
    {
        (GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = show;
    }        
}
