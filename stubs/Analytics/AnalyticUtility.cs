// Stand-in for DalraVo.TransportLayer's AnalyticUtility and AnalyticPlatform (analytics SDK): logs each event.
namespace DalraVo.TransportLayer;

public enum AnalyticPlatform
{
}

public static class AnalyticUtility
{
    public static void SendEvent(string eventName, AnalyticPlatform platform) => UnityEngine.Debug.Log("[analytics] " + eventName);

    public static void LogUI_ButtonEvent(string panelName, string buttonName) => UnityEngine.Debug.Log($"[analytics] {panelName}/{buttonName}");
}
