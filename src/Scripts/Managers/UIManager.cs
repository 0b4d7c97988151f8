/*
 * Keeps a stack of opened panels with only the top one active. OpenPanel hides the top and pushes
 * the new panel unless it already is the top; ReturnToPreviousPanel pops and shows the panel
 * beneath.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    [Header("Panels")]
    public MainPanel mainPanel;
    public SkinsPanel skinsPanel;
    public SkinUnlockPanel skinUnlockPanel;
    public TimeOutPanel timeOutPanel;

    private readonly List<Panel> openedPanels = new List<Panel>();


    private void Awake()
    {
        Instance = this;
    }

    public Panel GetPanel(Panel.Type type)
    {
        // Indexed by enum order, e.g. SkinUnlock is 2, so this array must match Panel.Type.
        return new Panel[] { mainPanel, skinsPanel, skinUnlockPanel, timeOutPanel }[(int)type];
    }

    public void OpenPanel(Panel.Type type)
    {
        Panel panel = GetPanel(type);
        if (openedPanels.Count > 0)
            openedPanels[^1].gameObject.SetActive(false);
        if (openedPanels.Count == 0 || openedPanels[^1] != panel)
            openedPanels.Add(panel);
        panel.gameObject.SetActive(true);
    }

    public void ReturnToPreviousPanel()
    {
        // Needs two panels on the stack; with one, the last line indexes an empty list and throws.
        openedPanels[^1].gameObject.SetActive(false);
        openedPanels.RemoveAt(openedPanels.Count - 1);
        openedPanels[^1].gameObject.SetActive(true);
    }

    public Panel.Type GetCurrentPanelType()
    {
        return openedPanels[^1].type;
    }
}
