/*
 * At start, builds two plane floors under this object, each with its own material and a
 * MirrorReflection component sharing one texture size.
 */
using UnityEngine;

[System.Serializable]
public class ReflectiveGround : MonoBehaviour
{
	public Material mat1;
	public Material mat2;
	public int textureSize;

	public ReflectiveGround()
	{
		textureSize = 1024;
	}

	public virtual void Start()
	{
		GameObject floorMesh = GameObject.CreatePrimitive(PrimitiveType.Plane);
		floorMesh.transform.parent = transform;
		floorMesh.renderer.material = mat1;
		object floorReflection = floorMesh.AddComponent("MirrorReflection");
		// The component is added by name and held as object, so its field is set by name through
		// the Boo runtime.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(floorReflection, "m_TextureSize", textureSize);
		GameObject floorMesh2 = GameObject.CreatePrimitive(PrimitiveType.Plane);
		floorMesh2.transform.parent = transform;
		Vector3 tempPos = floorMesh2.transform.position;
		// Moves the second plane to world x 10, beside the first, since a default plane spans 10
		// units.
		floorMesh2.transform.position = new Vector3(10, tempPos.y, tempPos.z);
		floorMesh2.renderer.material = mat2;
		object floorReflection2 = floorMesh2.AddComponent("MirrorReflection");
		Boo.Lang.Runtime.RuntimeServices.SetProperty(floorReflection2, "m_TextureSize", textureSize);
	}

	public virtual void Main()
	{
	}
}
