// Stand-in for UnityEngine.AndroidJavaClass (Unity's Java bridge).
namespace UnityEngine;

public class AndroidJavaClass(string className) : AndroidJavaObject(className);
