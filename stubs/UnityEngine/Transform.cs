// Stand-in for UnityEngine.Transform.
namespace UnityEngine;

public class Transform : Component
{
    public Vector3 localScale = Vector3.one, position, eulerAngles;
    public Transform parent;

    // Its callers turn an object about its own position, which so stays where it is.
    public void RotateAround(Vector3 point, Vector3 axis, float angle) =>
        eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
}
