/*
 * The main panel, which holds the snake preview.
 */
using UnityEngine;

public class MainPanel : Panel
{

    [Header("Scripts")]
    public ChooseSkin chooseSkin;
}
