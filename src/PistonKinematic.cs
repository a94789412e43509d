/*
 * Each frame after updates, turns two transforms to face each other, keeping each one's current up
 * direction.
 */
using UnityEngine;

[System.Serializable]
public class PistonKinematic : MonoBehaviour
{
	public Transform modelA_T;
	public Transform modelB_T;

	public virtual void LateUpdate()
	{
		modelA_T.LookAt(modelB_T.position, modelA_T.up);
		modelB_T.LookAt(modelA_T.position, modelB_T.up);
	}

	public virtual void Main()
	{
	}
}
