// Stand-in for UnityEngine.Vector2.
namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public static readonly Vector2 zero;

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
}
