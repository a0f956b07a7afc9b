/*
 * Declares three static events, for player hit, player completed and rope ladder reset, each
 * raised by a matching public instance method; each raise invokes the event directly, so it needs
 * at least one subscriber.
 */
using UnityEngine;

public class CallBackSystem : MonoBehaviour
{
    private static CallBackSystem _instance;
    public static CallBackSystem instance;

    public delegate void PlayerHit();
    public static event PlayerHit OnPlayerHit;

    public delegate void PlayerCompeleted();
    public static event PlayerCompeleted OnPlayerCompleted;

    public delegate void resetRopLadder();
    public static event resetRopLadder OnResetRopladder;
    public void _OnPlayerHit()
    {
        OnPlayerHit();
    }
    public void _OnPlayerCompleted()
    {
        OnPlayerCompleted();
    }
    public void _OnResetRopladder()
    {
        OnResetRopladder();
    }
}
