// Stand-in for UnityEngine.Vector3.
namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static readonly Vector3 zero, one = new Vector3(1f, 1f, 1f), forward = new Vector3(0f, 0f, 1f);
}
