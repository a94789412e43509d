// Stand-in for MirrorReflection, the mirror-rendering effect that ReflectiveGround adds by name:
// rendering is not rebuilt, so this is a plain component holding the texture size it is given.
using UnityEngine;

[System.Serializable]
public class MirrorReflection : MonoBehaviour
{
	public int m_TextureSize = 256;
}
