// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaRunnable: with no Java VM, a call is only logged.
namespace UnityEngine;

public delegate void AndroidJavaRunnable();

public class AndroidJavaObject(string className)
{
    public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

    public T Call<T>(string methodName, params object[] args)
    {
        Debug.Log($"[java] {className}.{methodName}({string.Join(", ", args)})");
        // Any result is default(T) here; Unity returns the Java method's value.
        return default;
    }

    public void CallStatic(string methodName, params object[] args) => Call<object>(methodName, args);

    public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);

    public T GetStatic<T>(string fieldName) => Call<T>(fieldName);
}
