/*
 * Draws aTexture as a 256 by 128 overlay set 10 pixels from the right and 20 from the bottom, or
 * logs an error if unset.
 */
using UnityEngine;

[System.Serializable]
public class watermark : MonoBehaviour{
	public Texture aTexture;

	public void OnGUI () {
		if (!aTexture)
		{
			Debug.LogError("Assign a Texture in the inspector.");
		}else 
		GUI.DrawTexture(new Rect(Screen.width - 266, Screen.height - 148, 256, 128), aTexture, ScaleMode.ScaleAndCrop, true);
	}
}
