/*
 * Routes game events by EventID. EventDispatcher is a lazily created singleton that forwards
 * registration and posting to the EventManager found in the scene, and forwards removal to
 * EventManager.instance after finding the matching entry in its OnEventListenee list. EventInfo
 * pairs one EventID with one callback, and a pair is registered only if an equal pair is not
 * already listed. The extension class lets any MonoBehaviour call these as this.RegisterListener,
 * this.PostEvent and this.RemoveEvent.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Values are implicit and consecutive from 0, so inserting a name shifts the number of every later
/// entry.
/// </summary>
public enum EventID
{
    OnPlayerHit = 0,
    OnPlayerHitLava,
    OnPlayerHitHole,
    OnPlayerJump,
    OnPlayerLand,
    OnPlayerChangedColor,
    OnCoinCollected,
    OnEnemyDie,
    OnPlayerMove,
    OnPlayerClickBuy,
    OnPlayerClickIcon,
    OnPlayerClickBuyLock,
    OnPlayerClickBuyKey,
    OnPlayerClickBuyJump,
    OnPlayerClickBuyJumpType,
    OnPlayerMoveClickGotoIcon,
    OnPlayerMoveClickGotoSkin,
    OnPlayerUseGold,
    OnCompleteLoadingProgress,
    //end GamePlay
    OnPlayerCompleted,

    on_Comple_LoadMoneyAndGoldMap,
    on_Complete_LoadSkinMap,
    on_Complete_LoadAllObject,
    //Use object
    OnResetRopladder,

    OnLoadLevelCompleted,

    OnAndroidBackPress,

    OnPlayerDead,

    on_Spam_Click,

    on_player_spam_click,

    OnChangeGold,
    OnChangeSlot,
    OnHand,
    OnPlayerBlockBtnJump3,
    OnPlayerChangeTouchScreen,
    OnPlayerClickBuyedJumpType,
    OnPlayerClickFs,
    OnPlayerClickHelp2,
    OnPlayerClickOKTutorial,
    OnPlayerClickOutMenu,
    OnPlayerClickTarget,
    OnPlayerClickTichJump,
    OnPlayerClickXChoosseJump,
    OnPlayerClickXPnWeapon,
    OnPlayerCollisionTargetHelp1,
    OnPlayerCompletedTutorial,
    OnPlayerDropitem,
    OnPlayerNeedLockBtnStart,
    OnPlayerNeedUnLockbtnX,
    OnPlayerPlayIsGoodjob,
    OnPlayerPointerUp,
    OnPlayerRunInSlowmotion,
    OnPlayerpressed,
    OnSlowmotionOnKill,
    OnSlowmotionOnStart,
    OnbtnDailyRewardClick,
    OnchangeNumberSpin,
    OnplayerHitEnemy,
    isActiveBlood
}

public class EventInfo
{
    public EventID eventID;
    public Action<object> action;
    public EventInfo(EventID eventId, Action<object> _action)
    {
        this.eventID = eventId;
        this.action = _action;
    }
}
public class EventDispatcher
{
    public static EventDispatcher _instance;
    /// <summary>
    /// Created on first access; the dispatcher keeps no listeners itself, they all live in
    /// EventManager.
    /// </summary>
    public static EventDispatcher Instance
    {
        get
        {
            if (_instance == null)
                _instance = new EventDispatcher();
            return _instance;
        }
    }
    public void RegisterListener(EventID eventID, Action<object> listener)
    {
        // Registering the same callback for the same ID a second time does nothing, because
        // IsRegistedListener already finds the pair.
        if (IsRegistedListener(eventID, listener) == null)
        {
            // Needs an active EventManager in the scene; FindObjectOfType searches for it on every
            // call.
            GameObject.FindObjectOfType<EventManager>().RegisterListener(eventID, listener);
        }
    }

    public void PostEvent(EventID eventID, object param = null)
    {
        GameObject.FindObjectOfType<EventManager>().PostEvent(eventID, param);
    }
    public void RemoveListener(EventID eventID, Action<object> listener)
    {
        EventInfo a = IsRegistedListener(eventID, listener);
        // A listener that is not registered, or was already removed, is skipped.
        if (a != null)
        {
            EventManager.instance.RemoveEvent(eventID, a.action);
        }
    }
    /// <summary>
    /// Linear scan returning the first entry whose callback compares equal with == and whose ID
    /// matches, or null when none does; RemoveListener then removes using that entry's stored
    /// action.
    /// </summary>
    public EventInfo IsRegistedListener(EventID eventID, Action<object> listener)
    {
        for (int i = 0; i <= EventManager.instance.OnEventListenee.Count - 1; i++)
        {
            if (EventManager.instance.OnEventListenee[i].action == listener
                && EventManager.instance.OnEventListenee[i].eventID == eventID)
                return EventManager.instance.OnEventListenee[i];
        }
        return null;
    }
}

// Extensions 
public static class EventDispatcherExtension
{
    /// <summary>
    /// The MonoBehaviour argument only enables the this.RegisterListener call syntax; the callback
    /// is what gets stored and later compared on removal.
    /// </summary>
    public static void RegisterListener(this MonoBehaviour listener, EventID eventID, Action<object> callback)
    {
        EventDispatcher.Instance.RegisterListener(eventID, callback);
    }

    public static void PostEvent(this MonoBehaviour listener, EventID eventID, object param)
    {
        EventDispatcher.Instance.PostEvent(eventID, param);
    }

    public static void PostEvent(this MonoBehaviour sender, EventID eventID)
    {
        EventDispatcher.Instance.PostEvent(eventID, null);
    }

    public static void RemoveEvent(
        this MonoBehaviour listener,
        EventID id,
        Action<object> callBack)
    {
        EventDispatcher.Instance.RemoveListener(id, callBack);
    }
}
