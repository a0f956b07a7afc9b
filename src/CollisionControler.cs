/*
 * Handles the player's physics contacts. For each contact it plays impact sounds chosen by
 * strength, flashes the SpriteChange objects, spawns pooled blood, posts hit, enemy and completion
 * events, and sets the jump state to breaker through the PlayerController held in _PlayerControl.
 * Impact strength is the contact's relative speed times 120, compared against fixed bands and
 * against Dame. Coroutines hold lock flags for short windows, which limits how often sounds, hit
 * effects, enemy hits and blood can repeat. Blood display follows isactiveBlood: Start reads it
 * from StorageLocal, and the isActiveBlood event registered in Awake and removed in OnDestroy
 * updates it later.
 */
using System;
using System.Collections;
using Assets.Scripts.Singleton;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class CollisionControler : MonoBehaviour
{
    /// <summary>
    /// Hidden from the inspector but dereferenced in Update and OnCollisionEnter2D, so it must be
    /// assigned before the first frame.
    /// </summary>
    [HideInInspector]
    public PlayerController _PlayerControl;
    /// <summary>
    /// Objects shown and restarted on hard impacts. Null entries are skipped, and every non-null
    /// entry must carry a ChangeColor component.
    /// </summary>
    public GameObject[] SpriteChange;
    /// <summary>
    /// True while a blood splash is cooling down. It is set when blood spawns and cleared 0.75 s
    /// later by DelayOutBlood.
    /// </summary>
    public bool isBloodted= false;
    public bool isactiveBlood = true;

    /// <summary>
    /// Gates sounds in OnCollisionStay2D. DelayIsSouned holds it for 2 s after ordinary contacts
    /// and 1.5 s after Buffer_2 contacts.
    /// </summary>
    bool isSounded=false;
    /// <summary>
    /// Makes sure the layer switch in Update happens only once.
    /// </summary>
    bool ischecked;
    ObjectPool _obj;
    
    float _ratio = 250;
    /// <summary>
    /// Damage threshold on the scaled speed. 3500 / 120 means a relative speed above about 29.17.
    /// </summary>
    float Dame = 3500;

    bool isLockCollision;
    /// <summary>
    /// Cap on how many pushes Addluctutu applies, counted in numCoundAdd.
    /// </summary>
    int CoundAllLuc = 10;


    /// <summary>
    /// Blocks spawning another BufferHitPref effect for 2 s after one spawns.
    /// </summary>
    bool isInstantHit=false;
    int numCoundAdd = 0;
    /// <summary>
    /// Ignores repeat buffer contacts for 1.5 s.
    /// </summary>
    bool isLockBuffer=false;
    /// <summary>
    /// Kept in a field so OnDestroy can remove the same delegate instance that Awake registered.
    /// </summary>
    System.Action<object> _OnBloodListener;
    void Awake()
    {
        // Starts on layer 8. Update moves it to layer 9 once the player has jumped.
        this.gameObject.layer = 8;
        // The payload is cast to bool, so a non-bool parameter would throw InvalidCastException.
        _OnBloodListener = (param) => OnPostEvent((bool)param);
        this.RegisterListener(EventID.isActiveBlood, _OnBloodListener);
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.isActiveBlood, _OnBloodListener);
    }
    void Start()
    {
        // Found by tag in Start, which runs after Awake, so an object tagged ObjectPool must exist
        // in the scene by then.
        _obj=GameObject.FindGameObjectWithTag("ObjectPool").GetComponent<ObjectPool>();
        // A stored value of 0 turns blood off. Any other value turns it on.
        if (Singleton<StorageLocal>.Instance.GetEffectBlood() == 0)
        {
            isactiveBlood = false;
        }
        else
        {
            isactiveBlood = true;
        }

        isLockCollision = false;
  
    }
    void OnPostEvent(bool param)
    {
        this.isactiveBlood = param;
    }
    void Update()
    {
        if (!ischecked && _PlayerControl.isjumped)
        {
            this.ischecked = true;
            this.gameObject.layer = 9;
        }
    }
    IEnumerator DelayOutBlood()
    {
        yield return new WaitForSeconds(0.75f);
        isBloodted = false;
    }
    /// <summary>
    /// The flag is set before the first yield, so further contacts in the same frame already see it
    /// as locked.
    /// </summary>
    IEnumerator DelayIsSouned(float time)
    {
        isSounded = true;
        yield return new WaitForSeconds(time);
        isSounded=false;
    }
    /// <summary>
    /// Runs on every physics step while touching, so the isSounded lock keeps sounds from repeating
    /// each step. Examples: speed 12 gives 1440, above 1200, so a heavy clip plus flash; speed 5
    /// gives 600, a bone-break clip; speed 2 gives 240, a body-hit clip; speed 8 gives 960, between
    /// bands, so no sound but the lock still starts.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        float delta = collision.relativeVelocity.magnitude;
        delta *= 120;
        if (!collision.gameObject.CompareTag("Buffer_2"))
        {
            if (!isSounded)
            {
                // The lock starts before strength is checked, so even silent contacts open a 2 s
                // window.
                this.StartCoroutine(DelayIsSouned(2));
                if (delta > 1200)
                {
                    // Picks a heavy-impact clip at random and then flashes the sprites.
                    switch (UnityEngine.Random.Range(0, 5))
                    {
                        case 0:
                            SoundManager.PlaySFX("9931");
                            break;
                        case 1:
                            SoundManager.PlaySFX("9932");
                            break;
                        case 2:
                            SoundManager.PlaySFX("9937");
                            break;
                        case 3:
                            SoundManager.PlaySFX("9938");
                            break;
                        case 4:
                            SoundManager.PlaySFX("9940");
                            break;
                        case 5:
                            SoundManager.PlaySFX("9939");
                            break;
                        default:
                            SoundManager.PlaySFX("9931");
                            break;
                    }
                    foreach (var sprite in SpriteChange)
                    {
                        if (sprite != null)
                        {
                            sprite.SetActive(true);
                            sprite.GetComponent<ChangeColor>().SetonStart();
                        }
                    }
                }
                else if (delta > 400 && delta < 800)
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            SoundManager.PlaySFX("BoneBreak1");
                            break;
                        case 1:
                            SoundManager.PlaySFX("BoneBreak2");
                            break;
                        case 2:
                            SoundManager.PlaySFX("BoneBreak3");
                            break;
                        default:
                            SoundManager.PlaySFX("BoneBreak1");
                            break;
                    }
                    foreach (var sprite in SpriteChange)
                    {
                        if (sprite != null)
                        {
                            sprite.SetActive(true);
                            sprite.GetComponent<ChangeColor>().SetonStart();
                        }
                    }
                }
                else if (delta > 100 && delta < 400)
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            SoundManager.PlaySFX("BodyHit1");
                            break;
                        case 1:
                            SoundManager.PlaySFX("BodyHit2");
                            break;
                        case 2:
                            SoundManager.PlaySFX("BodyHit3");
                            break;
                        default:
                            SoundManager.PlaySFX("BodyHit1");
                            break;
                    }
                }
                // Checked separately from the sound bands. Since 3500 exceeds 1200, a hit reaching
                // this point has already played a heavy clip; this adds the OnPlayerHit event and
                // a second flash.
                if (delta > Dame)
                {
                    this.PostEvent(EventID.OnPlayerHit);
                    foreach (var sprite in SpriteChange)
                    {
                        if (sprite != null)
                        {
                            sprite.SetActive(true);
                            sprite.GetComponent<ChangeColor>().SetonStart();
                        }
                    }
                }
            }
        }
        else if (!isSounded)
        {
            this.StartCoroutine(DelayIsSouned(1.5f));
            if (delta > 100 && delta < 400)
            {
                switch (UnityEngine.Random.Range(0, 2))
                {
                    case 0:
                        SoundManager.PlaySFX("BodyHit1");
                        break;
                    case 1:
                        SoundManager.PlaySFX("BodyHit2");
                        break;
                    case 2:
                        SoundManager.PlaySFX("BodyHit3");
                        break;
                    default:
                        SoundManager.PlaySFX("BodyHit1");
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Deactivates the pooled blood object after 2.5 s rather than destroying it.
    /// </summary>
    IEnumerator offBlood(GameObject Go)
    {
        yield return new WaitForSeconds(2.5f);
        Go.SetActive(false);
    }
    IEnumerator DelayLockBuffer()
    {
        isLockBuffer = true;
        yield return new WaitForSeconds(1.5f);
        isLockBuffer = false;
    }
    IEnumerator DelayLockCollision()
    {
        isLockCollision = true;
        yield return new WaitForSeconds(1.5f);
        isLockCollision = false;
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Buffer_2"))
        {
        }

    }
    /// <summary>
    /// The Platform/box and Place checks each stand alone, while the tag checks from Buffer onward
    /// form one else-if chain. A Platform contact therefore still passes through the chain and
    /// matches nothing there.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if ((collision.gameObject.CompareTag("Platform") || collision.gameObject.CompareTag("box")))
        {
            // Any platform or box contact ends the jump: breaker state, ChangeJumpState, flying
            // off and velocity zeroed.
            this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
            this._PlayerControl.ChangeJumpState();
            this._PlayerControl.isFly = false;
            this._PlayerControl._RigiPlayer.velocity = new Vector2(0, 0);

            if (!isInstantHit)
            {
                if (collision.contacts != null && collision.contacts.Length > 0)
                {
                    // Spawns the hit effect one unit above the first contact point and destroys it
                    // after 3.5 s. DelayInstantHit then blocks another for 2 s.
                    GameObject Go = Instantiate(_PlayerControl.BufferHitPref, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y+1),
                        Quaternion.identity);
                    GameObject.DestroyObject(Go, 3.5f);
                    StartCoroutine(DelayInstantHit());
                }

            }
            // Same scaling as in OnCollisionStay2D. For example, speed 30 gives 3600, above Dame,
            // so the player is hit.
            float delta = collision.relativeVelocity.magnitude;

            delta *= 120;
            if (delta > Dame)
            {
                this.PostEvent(EventID.OnPlayerHit);
                // Blood only spawns when enabled and not already cooling down. The flag is set
                // first so a second hit in the same window is ignored.
                if (isactiveBlood &&!isBloodted)
                {
                    isBloodted = true;
                    if (collision.contacts != null && collision.contacts.Length > 0)
                    {
                        // Position and setOnStart are applied before SetActive, so the effect
                        // starts at the contact point.
                        GameObject _Blood = _obj.GetObjectInPooled("Blood_Type2");
                        _Blood.transform.position = new Vector2(collision.contacts[0].point.x, collision.contacts[0].point.y);
                        _Blood.GetComponent<bloodScr>().setOnStart();
                        _Blood.SetActive(true);
                        this.StartCoroutine(offBlood(_Blood));
                        this.StartCoroutine(DelayOutBlood());
                    }
                }
                foreach (var sprite in SpriteChange)
                {
                    if (sprite != null)
                    {
                        sprite.SetActive(true);
                        sprite.GetComponent<ChangeColor>().SetonStart();
                    }
                }
            }
        }

        // A Place contact only ends the jump after the player has jumped.
        if (collision.gameObject.CompareTag("Place") && _PlayerControl.isjumped)
        {
            this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
        }
        // Completion is posted here for solid flags. OnTriggerEnter2D posts the same event for
        // trigger flags.
        if (collision.gameObject.CompareTag("FLAGWIN"))
        {
            this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
            this.PostEvent(EventID.OnPlayerCompleted, true);
            _PlayerControl.iswined = true;

        }
        // Buffer effects last 1 s versus 3.5 s for Buffer_2. The jump state becomes breaker
        // whether or not the lock was active.
        if (collision.gameObject.CompareTag("Buffer"))
        {

            if(!isLockBuffer)
            {
                StartCoroutine(DelayLockBuffer());
                if (!isInstantHit)
                {
                    if (collision.contacts != null && collision.contacts.Length > 0)
                    {
                        GameObject Go = Instantiate(_PlayerControl.BufferHitPref, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y + 1),
                            Quaternion.identity);
                        GameObject.DestroyObject(Go, 1);
                        StartCoroutine(DelayInstantHit());
                    }

                }
            }

            this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
        }
        else if (collision.gameObject.CompareTag("Buffer_2"))
        {
            if (!isLockBuffer)
            {
                StartCoroutine(DelayLockBuffer());
                if (!isInstantHit)
                {
                    if (collision.contacts != null && collision.contacts.Length > 0)
                    {
                        GameObject Go = Instantiate(_PlayerControl.BufferHitPref, new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y + 1),
                            Quaternion.identity);
                        GameObject.DestroyObject(Go, 3.5f);
                        StartCoroutine(DelayInstantHit());
                    }

                }

            }

            this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
        }
        else if (collision.gameObject.CompareTag("EnemyComponent"))
        {
            // isLockCollision ignores repeat enemy hits for 1.5 s.
            if (!isLockCollision)
            {
                StartCoroutine(DelayLockCollision());
                // Enemy-tagged objects must carry Enemy_stickman_component. Its damaged flag
                // limits OnplayerHitEnemy to one post per enemy while that flag stays set.
                Enemy_stickman_component _enemy = collision.gameObject.GetComponent<Enemy_stickman_component>();
                if (!_enemy.GetisDamed())
                {
                    _enemy.setisDamed(true);
                    this.PostEvent(EventID.OnplayerHitEnemy);
                    Vector2 offset = collision.gameObject.transform.position - gameObject.transform.position;
                    // Pushes the enemy mostly sideways. An enemy 0.5 right and 0.2 above gets
                    // force (5000, 100).
                    collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(offset.x * 10000, offset.y * 500));
                }
                this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
            }
            // Set again outside the lock, so locked enemy contacts still end the jump.
            this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
        }
        else if (collision.gameObject.CompareTag("Circle_Stone"))
        {
            // Switching the stone to Dynamic lets physics start moving it.
            collision.gameObject.GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Dynamic;
            this._PlayerControl.CurrentStateJump = PlayerController.JumpState.breaker;
        }
        else if (collision.gameObject.CompareTag("Ropp3") || collision.gameObject.CompareTag("Rope"))
        {
            // The rope's parent must carry Rope_ladder.
            collision.gameObject.GetComponentInParent<Rope_ladder>().OnPostEven();
        }
        else if (collision.gameObject.CompareTag("Trap") || collision.gameObject.CompareTag("item_Enemy"))
        {
            // Velocity is cleared first so the push below replaces the current motion instead of
            // adding to it. For example, player at (2,1) and trap at (0,1) give force (2000, 0).
            this._PlayerControl._RigiPlayer.velocity = Vector2.zero;
            var offset = gameObject.transform.position - collision.transform.position;
            // Adds force along the hazard-to-player offset scaled by 1000, so the push points
            // away from the hazard.
            _PlayerControl._RigiPlayer.AddForce(offset * 1000);
            
            foreach (var sprite in SpriteChange)
            {
                if (sprite != null)
                {
                    sprite.SetActive(true);
                    sprite.GetComponent<ChangeColor>().SetonStart();
                }
            }
            if (isactiveBlood && !isBloodted)
            {
                isBloodted = true;
                if (collision.contacts != null && collision.contacts.Length > 0)
                {
                    GameObject _Blood = _obj.GetObjectInPooled("Blood_Type2");
                    _Blood.transform.position = new Vector2(collision.contacts[0].point.x, collision.contacts[0].point.y);
                    _Blood.GetComponent<bloodScr>().setOnStart();
                    _Blood.SetActive(true);
                    this.StartCoroutine(offBlood(_Blood));
                    this.StartCoroutine(DelayOutBlood());
                }
            }

            // Same 120 scale as the other hits, so the joint breaks above a relative speed of about 29.2.
            float delta = collision.relativeVelocity.magnitude;
            delta *= 120;
            if (delta > Dame)
            {
                // A trap hit above Dame (speed above about 29.17) calls connectHingeJoin with
                // false.
                _PlayerControl.connectHingeJoin(false);
                
            }
        }
    }
    /// <summary>
    /// Applies one push, counts it, waits delta seconds and starts a fresh copy of itself. It stops
    /// once numCoundAdd reaches CoundAllLuc; with delta 0.1 that is ten pushes over about one
    /// second.
    /// </summary>
    IEnumerator Addluctutu(float delta, float deltax, float deltay)
    {
        if (numCoundAdd < CoundAllLuc)
        {
            _PlayerControl._RigiPlayer.AddForce(new Vector2(deltax,deltay));
            numCoundAdd++;
            yield return new WaitForSeconds(delta);
            
                
            StartCoroutine(Addluctutu(delta,deltax,deltay));
        }
        else
        {
            yield return null;
        }
    }

    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("FLAGWIN"))
        {
            this.PostEvent(EventID.OnPlayerCompleted, true);


        }
    }

    IEnumerator DelayJumpBuffer(buffer buf)
    {
        yield return new WaitForSecondsRealtime(0.15f);
        float delta = 0.25f / CoundAllLuc;
    }
    /// <summary>
    /// Two-second window that blocks another BufferHitPref spawn.
    /// </summary>
    IEnumerator DelayInstantHit()
    {
        isInstantHit = true;
        yield return new WaitForSeconds(2);
        isInstantHit = false;
    }
}
