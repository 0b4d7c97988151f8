/*
 * A snake's colour, in a class so skins can share one instance.
 */
using UnityEngine;

[System.Serializable]
public class SnakeProperties
{
    public Color color;
}
