/*
 * Settings menu for the blood effect and the two slow-motion options. Start sets each toggle from
 * its stored integer. Each click handler plays the button sound, posts the toggle's new value as
 * an event payload, and stores it back as 1 or 0.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

public class UIMenuControl : MonoBehaviour {

    public Toggle _ToogleBlood;
    public Toggle _ToogleSlowmotionOnKill;
    public Toggle _ToogleSlowmotionOnStart;

	// Use this for initialization
	void Start () {

        // A stored 0 turns the toggle off; any other value turns it on.
        if(StorageLocal.Instance.GetEffectBlood() == 0)
        {
            _ToogleBlood.isOn = false;
        }
        else
        {
            _ToogleBlood.isOn = true;
        }

        if(StorageLocal.Instance.GetisActiveSlowmotionOnStart() == 0)
        {
            _ToogleSlowmotionOnStart.isOn = false;
        }
        else
        {
            _ToogleSlowmotionOnStart.isOn = true;
        }

        if(StorageLocal.Instance.getSlowmotionOnKill() == 0)
        {
            _ToogleSlowmotionOnKill.isOn = false;
        }
        else
        {
            _ToogleSlowmotionOnKill.isOn = true;
        }
    }
	
    public void OnToogleBlood_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        // The payload is the boxed bool isOn, posted before the setting is written to
        // StorageLocal.
        this.PostEvent(EventID.isActiveBlood, _ToogleBlood.isOn);
        if(_ToogleBlood.isOn)
        {
            StorageLocal.Instance.setEffectBlood(1);
        }
        else
        {
            StorageLocal.Instance.setEffectBlood(0);
        }
    }

    public void OnToogleSLowmotionOnKill_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        this.PostEvent(EventID.OnSlowmotionOnKill, _ToogleSlowmotionOnKill.isOn);

        if (_ToogleSlowmotionOnKill.isOn)
        {
            StorageLocal.Instance.setSlowmotionOnKill(1);
        }
        else
        {
            StorageLocal.Instance.setSlowmotionOnKill(0);
        }
    }

    public void OnToogleSLowmotionOnStart_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        this.PostEvent(EventID.OnSlowmotionOnStart, _ToogleSlowmotionOnStart.isOn);

        if (_ToogleSlowmotionOnStart.isOn)
        {
            StorageLocal.Instance.SetisActiveSlowmotionOnStart(1);
        }
        else
        {
            StorageLocal.Instance.SetisActiveSlowmotionOnStart(0);
        }
    }

}
