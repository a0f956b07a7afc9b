using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Developer panel that launches the run with forces and a jump distance typed on its sliders
/// instead of the charge bar.
/// </summary>
public class SimulatorScr : MonoBehaviour
{
    public Slider SliderYforce;
    public Slider SliderXforce;
    public Slider SliderDistance;
    UIGameController _UIGameControll;
    float _StartYforce, _StartXforce, _StartDistance;

    void Awake()
    {
        _UIGameControll = GetComponent<UIGameController>();
        // The values set in the scene are the ones SetonStart brings back.
        _StartYforce = SliderYforce.value;
        _StartXforce = SliderXforce.value;
        _StartDistance = SliderDistance.value;
    }

    public void SetonStart()
    {
        SliderYforce.value = _StartYforce;
        SliderXforce.value = _StartXforce;
        SliderDistance.value = _StartDistance;
    }

    public void Action_Click()
    {
        _UIGameControll.Simulator_Action_Click(SliderYforce.value, SliderXforce.value, SliderDistance.value);
    }
}
