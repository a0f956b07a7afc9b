/*
 * Shows the blood text in the colour kept by ColorBloodStore, which stores an RGB colour as JSON
 * in PlayerPrefs under BLOOD_KEY. Assigning UIHealthPanel.color writes through to that store, and
 * Update re-reads it every frame, so a saved change shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHealthPanel : MonoBehaviour {

    public Text txtBlood;
    public Color color {
        get {
            return Color.red;
        }
        set {
            ColorBloodStore.mColor = value;
            
        }
    }
 

    void Update () {

        txtBlood.color  = ColorBloodStore.mColor;
        

    }

   
}

public class ColorBloodStore {
    public static Color mColor {
        get {
            string s = PlayerPrefs.GetString("BLOOD_KEY", string.Empty);
            // No saved value yet gives red.
            if (s == string.Empty) {
                return Color.red;
            }

            ColorWrapper cw = JsonUtility.FromJson<ColorWrapper>(s);
            // Only r, g and b are stored, so the colour always comes back with alpha 1.
            return new Color(cw.r, cw.g, cw.b);
        }
        set {
            ColorWrapper cw = new ColorWrapper(value.r, value.g, value.b);
            string s = JsonUtility.ToJson(cw);
            PlayerPrefs.SetString("BLOOD_KEY", s);
        }
    }

    
}

[System.Serializable]
public class ColorWrapper {
    public float r, g, b;

    public ColorWrapper(float r, float g, float b) {
        this.r = r;
        this.g = g;
        this.b = b;
    }
}
