using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Small helpers shared by the scene builders: objects, UI parts wired to their handlers, blank art,
// and the pointer/drop registries that the host's `hold` and `drag` commands use.
public static class Build
{
    // pointer down/up handlers of UI elements (EventTrigger in the editor), used by `hold`
    public static readonly Dictionary<GameObject, (Action down, Action up)> Pointers = new Dictionary<GameObject, (Action down, Action up)>();

    // drop handlers of slots (EventTrigger Drop in the editor), used by `drag`; gets the dragged object
    public static readonly Dictionary<GameObject, Action<GameObject>> Drops = new Dictionary<GameObject, Action<GameObject>>();

    // a GameObject under parent (or at the root) with name, tag and active state
    public static GameObject Obj(GameObject parent, string name, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        if (tag != null)
        {
            go.tag = tag;
        }
        go.SetActive(active);
        return go;
    }

    // a new child object carrying component T
    public static T Add<T>(GameObject parent, string name, bool active = true, string tag = null) where T : Component
    {
        return Obj(parent, name, active, tag).AddComponent<T>();
    }

    // a panel: an object with an Image (not a raycast target, so it does not hide clicks)
    public static GameObject Panel(GameObject parent, string name, bool active = true)
    {
        GameObject go = Obj(parent, name, active);
        go.AddComponent<Image>().raycastTarget = false;
        return go;
    }

    public static Image Image(GameObject parent, string name, bool active = true)
    {
        Image img = Add<Image>(parent, name, active);
        img.sprite = Sprite(name);
        return img;
    }

    public static Text Text(GameObject parent, string name, string text = "", bool active = true)
    {
        Text t = Add<Text>(parent, name, active);
        t.text = text;
        return t;
    }

    // a button (Button + Image) wired to a handler; label, if given, is a child Text named "Text"
    public static Button Button(GameObject parent, string name, UnityAction onClick, bool active = true, string label = null)
    {
        GameObject go = Obj(parent, name, active);
        go.AddComponent<Image>().sprite = Sprite(name);
        Button b = go.AddComponent<Button>();
        if (onClick != null)
        {
            b.onClick.AddListener(onClick);
        }
        if (label != null)
        {
            Text(go, "Text", label);
        }
        return b;
    }

    public static Toggle Toggle(GameObject parent, string name, UnityAction<bool> onChange, bool isOn = true, bool active = true)
    {
        GameObject go = Obj(parent, name, active);
        go.AddComponent<Image>();
        Toggle t = go.AddComponent<Toggle>();
        t.isOn = isOn;
        if (onChange != null)
        {
            t.onValueChanged.AddListener(onChange);
        }
        return t;
    }

    public static Slider Slider(GameObject parent, string name, UnityAction<float> onChange, float value = 1f, bool active = true)
    {
        GameObject go = Obj(parent, name, active);
        Slider s = go.AddComponent<Slider>();
        s.value = value;
        if (onChange != null)
        {
            s.onValueChanged.AddListener(onChange);
        }
        return s;
    }

    // pointer down/up of a UI element (what `hold NAME SECONDS` presses)
    public static void Pointer(GameObject go, Action down, Action up)
    {
        Pointers[go] = (down, up);
    }

    // drop on a slot (what `drag NAME SLOT` calls after the slot's IDropHandlers)
    public static void Drop(GameObject slot, Action<GameObject> onDrop)
    {
        Drops[slot] = onDrop;
    }

    // a blank placeholder sprite
    public static Sprite Sprite(string name = "blank")
    {
        return new Sprite { name = name };
    }

    // a prefab root (an asset: no scene, no updates)
    public static GameObject Prefab(string name)
    {
        return Engine.NewPrefab(name);
    }

    // a ScriptableObject asset with a name, optionally registered for Resources under path
    public static T Asset<T>(string name, string path = null) where T : ScriptableObject, new()
    {
        T a = ScriptableObject.CreateInstance<T>();
        a.name = name;
        if (path != null)
        {
            Engine.RegisterResource(path, a);
        }
        return a;
    }

    // sets a field by name, private [SerializeField] ones too, as the editor would
    public static void Field(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
    }

    // forget registries (a new scene or Engine.Reset)
    public static void Clear()
    {
        Pointers.Clear();
        Drops.Clear();
    }
}
