/*
 * Music and sound volume sliders: Start loads the stored values into them, and each change handler
 * saves the slider's value to StorageLocal and applies it to SoundManager at once.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;

public class UISoundManager : MonoBehaviour {

    public Slider _musicslide;
    public Slider _soundslide;

    // Use this for initialization
    void Start () {
         _musicslide.value = StorageLocal.Instance.GetMusic();
         _soundslide.value = StorageLocal.Instance.GetSound();
    }
	
	public void OnChangeValuemusic()
    {
        StorageLocal.Instance.Setmusic(_musicslide.value);
        SoundManager.SetVolumeMusic(_musicslide.value);
    }

    public void OnchangeValueSound()
    {
        StorageLocal.Instance.SetSound(_soundslide.value);
        SoundManager.SetVolumeSFX(_soundslide.value);
    }


    
   
}
