// Stand-in for DalraVo.TransportLayer's AnalyticUtility (analytics SDK): logs each event.
namespace DalraVo.TransportLayer;

public static class AnalyticUtility
{
    public static void SendEvent(string eventName) => UnityEngine.Debug.Log("[analytics] " + eventName);

    public static void LogUI_ButtonEvent(string panelName, string buttonName) => UnityEngine.Debug.Log($"[analytics] {panelName}/{buttonName}");
}
