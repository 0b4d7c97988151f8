/*
 * Shows the chosen default-skin colour, snakeProperties[defaultSkinColorId], and leaves setting
 * the default skin to the skins panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Fenmevan.Skins
{
    public class ChangeColor : MonoBehaviour
    {

        [Header("Images")]
        public Image changeColorImage;


        public void SetChangeColorImage()
        {
            changeColorImage.color = GameManager.Instance.snakeProperties[SaveManager.Instance.state.defaultSkinColorId].color;
        }

        public void SetDefaultSkin()
        {
            UIManager.Instance.skinsPanel.SetDefaultSkinSnakeProperties();
        }
    }
}
