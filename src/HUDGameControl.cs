/*
 * Holds inspector links to menu panels and publishes the first instance through a static field;
 * SoundBtn_Click plays the button-click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Assets.Scripts.Singleton;

public class HUDGameControl : MonoBehaviour
{

    public GameObject LoadingPanel;
    public GameObject BGbtn;
    public GameObject BGSelectMap;
    public GameObject MapController;
    public GameObject pnBtn;
    public GameObject pnBuyGold;

    public static HUDGameControl instance = null;
    // Use this for initialization
    void Start()
    {
        // Assigned in Start, so code reading it in an Awake can still find it null.
        if (instance == null)
        {
            instance = this;

        }
    }
    public void SoundBtn_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0f, float.MaxValue, float.MaxValue);
    }
}
