/*
 * Base of the panels; type is what UIManager reports as current.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
    public enum Type { Main, Skins, SkinUnlock, TimeOut }

    [Header("Panel")]
    public Type type;
}
