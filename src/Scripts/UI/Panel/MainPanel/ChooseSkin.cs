/*
 * Tints the main panel's snake preview with a given skin's colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseSkin : MonoBehaviour
{

    [Header("Images")]
    public Image snakeImage;


    public void SetSnake(SkinController skin)
    {
        snakeImage.color = skin.properties.color;
    }
}
