// Stand-in for UnityEngine.Sprite: blank art with a name.
namespace UnityEngine;

public class Sprite
{
    public string name;
}
