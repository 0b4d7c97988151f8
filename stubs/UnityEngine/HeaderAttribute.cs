// Stand-in for UnityEngine.HeaderAttribute.
namespace UnityEngine;

public class HeaderAttribute(string header) : System.Attribute
{
    public readonly string header = header;
}
