// Stand-in for UnityEngine.GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject
{
    public string name;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    private readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new RectTransform { gameObject = this };
    }

    public GameObject gameObject => this;

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        if (activeInHierarchy)
            (component as MonoBehaviour)?.SetEnabled(true);
        return component;
    }

    public void SetActive(bool value)
    {
        if (activeSelf == value)
            return;
        activeSelf = value;
        // Only this object's behaviours are told; Unity also enables or disables those of its
        // active children.
        foreach (Component component in components.ToArray())
            (component as MonoBehaviour)?.SetEnabled(value);
    }
}
