/*
 * Collects round results from the event dispatcher, and ActiveResetPanel uses them to pause the
 * game, play a sound, show the matching end panel and deactivate its own object. Awake registers
 * three listeners that set isCompleted, IsGoodjob and isCompletedTutorial, and OnDestroy removes
 * them. Outside the scene named Tutorial the outcome is lose (restart panel) or win (win panel,
 * money action and unlocking the next level). Inside it, panels from the
 * UItutorial_Goodjob_Controller on this object are used. _UI must be found by Start or setonStart
 * before a non-tutorial result is shown.
 */
using Assets.Scripts.Singleton;
using NorroTec;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Coutin : MonoBehaviour
{
    public bool isCompleted;
    UIGameController _UI;
    const string nameScene = "Tutorial";
    bool IsGoodjob;
    bool isCompletedTutorial;
    UItutorial_Goodjob_Controller _UIGjCtrl;
    System.Action<object> _OnCompletedListener;

    void Awake()
    {
        isCompleted = false;
        // Kept in a field so OnDestroy passes the same delegate it registered.
        _OnCompletedListener = (param) => OnPlayerCompleted((bool)param);
        this.RegisterListener(EventID.OnPlayerCompleted, _OnCompletedListener);
        this.RegisterListener(EventID.OnPlayerPlayIsGoodjob, OnPlayerIsGoodJobEvent);
        this.RegisterListener(EventID.OnPlayerCompletedTutorial, OnPlayerCompletedEvent);
        // Left null when this object has no such controller; only the tutorial branch uses it.
        if (GetComponent<UItutorial_Goodjob_Controller>() != null)
        {
            _UIGjCtrl = GetComponent<UItutorial_Goodjob_Controller>();
        }
    }
    void OnPlayerCompletedEvent(object obj)
    {
        isCompletedTutorial = (bool)obj;
    }
    void OnPlayerIsGoodJobEvent(object obj)
    {
        IsGoodjob = (bool)obj;
    }

    // Use this for initialization
    void Start()
    {

        _UI = FindObjectOfType<UIGameController>();
    }
    void OnPlayerCompleted(bool param)
    {
        isCompleted = param;
    }

    public void setonStart()
    {
        isCompleted = false;
        _UI = FindObjectOfType<UIGameController>();
    }
    public void ActiveResetPanel()
    {
        // Time stays stopped after this call; nothing here restores the scale.
        Time.timeScale = 0f;

        string name = SceneManager.GetActiveScene().name;
        if (nameScene != name)
        {
            if (!isCompleted)
            {
                SoundManager.PlaySFX(SoundManager.Load("lose"), false, 0f, float.MaxValue, float.MaxValue);
                _UI.RestartPanel_Click();
            }
            else
            {
                SoundManager.PlaySFX(SoundManager.Load("Win"), false, 0f, float.MaxValue, float.MaxValue);
                _UI.ActivePanelWin();
                _UI.PanelWin.GetComponent<UIWinPanel>().ActionDolar();

                // Level is treated as the level just played, and the next one is unlocked. For
                // example, Level 3 gives 4, which sets the over-level flag and unlocks level 4 if
                // its lock value is still 0.
                int currentLevel = Singleton<StorageLocal>.Instance.Level;
                currentLevel++;
                if (currentLevel >= 4)
                {
                    Singleton<StorageLocal>.Instance.SetOverLevel5(1);
                }
                if (Singleton<StorageLocal>.Instance.getLevelLock(currentLevel) == 0)
                {
                    Singleton<StorageLocal>.Instance.setLevelLock(currentLevel, 1);
                }
            }


        }
        else
        {

            if (!isCompletedTutorial)
            {
                if (IsGoodjob)
                {
                    SoundManager.PlaySFX(SoundManager.Load("Win"), false, 0f, float.MaxValue, float.MaxValue);
                    _UIGjCtrl._GoodjobPn.SetActive(true);
                    // Cleared so a later round shows the good-job panel only after a new event
                    // sets it again.
                    IsGoodjob = false;
                }
                else
                {
                    SoundManager.PlaySFX(SoundManager.Load("lose"), false, 0f, float.MaxValue, float.MaxValue);
                    _UIGjCtrl._AgainPn.SetActive(true);
                }
            }
            else
            {
                Singleton<StorageLocal>.Instance.setPlayedbefore(true);
                SoundManager.PlaySFX(SoundManager.Load("Win"), false, 0f, float.MaxValue, float.MaxValue);
                _UIGjCtrl._CompletedPn.SetActive(true);
            }
        }
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerCompleted, _OnCompletedListener);
        this.RemoveEvent(EventID.OnPlayerPlayIsGoodjob, OnPlayerIsGoodJobEvent);
        this.RemoveEvent(EventID.OnPlayerCompletedTutorial, OnPlayerCompletedEvent);
    }

}
