/*
 * Forwards each change of GameManager.showReflection to this object and its children by calling
 * showReflection with the new flag.
 */
using UnityEngine;

[System.Serializable]
public class reflection_switch : MonoBehaviour
{
	private bool _showReflection = true;
    
    public void Update()
    {
    	if(_showReflection != GameManager.showReflection){
    		_showReflection = GameManager.showReflection;
    		BroadcastMessage("showReflection", _showReflection);
    	}
    }
}
