using System;
using System.Reflection;
using UnityEngine;

/// <summary>Missing art: a blank placeholder for each sprite, clip, texture or skin, named after what it stands for.</summary>
public static class Assets
{
    public static T Blank<T>(string name) where T : UnityEngine.Object, new()
    {
        T asset = new T { name = name };
        if (asset is Sprite sprite) sprite.texture = new Texture2D { name = name };
        return asset;
    }

    /// <summary>Sets every reference field left empty, as Unity's inspector would: a blank named after the field.</summary>
    public static T Fill<T>(T component) where T : Component
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(component) != null) continue;
            Type t = field.FieldType;
            if (t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(GUISkin) || t == typeof(Texture) || t == typeof(Texture2D))
            {
                UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t);
                blank.name = field.Name;
                if (blank is Sprite sprite) sprite.texture = new Texture2D { name = field.Name };
                field.SetValue(component, blank);
            }
        }
        return component;
    }

    /// <summary>A new scene object with a component of each given kind, its references filled.</summary>
    public static GameObject Object(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent");
        foreach (Type t in components)
        {
            Component c = (Component)add.MakeGenericMethod(t).Invoke(go, null);
            Fill(c);
        }
        return go;
    }
}
