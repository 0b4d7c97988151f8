// Stand-in for UnityEngine.Color.
namespace UnityEngine;

public struct Color(float r, float g, float b, float a)
{
    public float r = r, g = g, b = b, a = a;

    public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
}
