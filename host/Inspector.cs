using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    // What the editor's inspector does for a scene file: objects for the fields a script is given, plain values,
    // blank sprites and clips.
    public static class Inspector
    {
        static readonly Type[] ObjectTypes = {
            typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(Text), typeof(Image), typeof(Button),
            typeof(Animator), typeof(ParticleSystem), typeof(SpriteRenderer), typeof(LineRenderer), typeof(AudioSource),
            typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CircleCollider2D)
        };

        // Every null inspector field of c that holds a scene object gets a new child named after the field; null
        // slots of arrays the caller has sized get one each; null Sprite and AudioClip fields a blank one.
        public static T Fill<T>(T c) where T : Component
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                        continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray)
                    {
                        var arr = f.GetValue(c) as Array;
                        if (arr == null)
                            continue;
                        for (int i = 0; i < arr.Length; i++)
                            if (arr.GetValue(i) == null)
                                arr.SetValue(Make(ft.GetElementType(), f.Name + "[" + i + "]", c.transform), i);
                    }
                    else if (f.GetValue(c) == null)
                        f.SetValue(c, Make(ft, f.Name, c.transform));
                }
            }
            return c;
        }

        static object Make(Type type, string name, Transform parent)
        {
            if (type == typeof(Sprite))
                return new Sprite { name = name };
            if (type == typeof(AudioClip))
                return new AudioClip(name, 1f);
            if (Array.IndexOf(ObjectTypes, type) < 0)
                return null;
            GameObject go = Obj(name, parent);
            if (type == typeof(GameObject))
                return go;
            if (type == typeof(Transform))
                return go.transform;
            if (type == typeof(Button))
                go.AddComponent<Image>();
            return go.AddComponent(type);
        }

        public static GameObject Obj(string name, Transform parent = null, string tag = null)
        {
            var go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent);
            if (tag != null)
                go.tag = tag;
            return go;
        }

        public static Text Label(string name, Transform parent) => Obj(name, parent).AddComponent<Text>();

        // A button as the scene would have it: an Image and a Button whose onClick runs the handlers.
        public static GameObject Button(string name, Transform parent, params UnityAction[] onClick)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Image>();
            var button = go.AddComponent<Button>();
            foreach (UnityAction a in onClick)
                button.onClick.AddListener(a);
            return go;
        }
    }
}
