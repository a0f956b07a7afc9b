/*
 * Controls a stickman ragdoll built from child rigidbodies joined by hinge joints. Start collects
 * them, freezes every body as kinematic without gravity and gives each joint the same break force
 * and torque. UnStatic(true) later releases them to dynamic bodies with gravity. Other scripts set
 * isdeath, after which Update starts, once, a delay that enables the TweenAlpha children. Enemies
 * flagged isStaredScene begin released, already dead and falling slowly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Stickman : MonoBehaviour
{
    public Rigidbody2D[] _ListRigi;
    public HingeJoint2D[] _ListHingleJone2D;

    public Rigidbody2D _RigiBodyEnemy;
    public GameObject _TriggerSlowmotion;

    public bool isdeath;
    public bool isdamed;
    public bool isStaredScene;
    public TweenAlpha[] _TweenAl;

    bool deaded;
    public float BreakForce = 100;
    public float Health = 1;
    public float DameDieForce = 50;
    void Start()
    {
        _TweenAl = GetComponentsInChildren<TweenAlpha>();
        _TriggerSlowmotion.SetActive(true);
        // Both arrays must be filled before UnStatic and setupBreackForce, which loop over them.
        this._ListRigi = this.GetComponentsInChildren<Rigidbody2D>();
        foreach (Rigidbody2D _rigi in _ListRigi)
        {
            _rigi.inertia = 0.05f;
            _rigi.velocity = Vector2.zero;
        }

        _ListHingleJone2D = this.GetComponentsInChildren<HingeJoint2D>();
        UnStatic(false);
        setupBreackForce(BreakForce);

        if (isStaredScene)
        {
            UnStatic(true);
            isdeath = true;
            isdamed = true;
            foreach (Rigidbody2D _rigi in _ListRigi)
            {
                // Set after UnStatic(true), which would otherwise leave gravity at 1.
                _rigi.gravityScale = 0.15f;
            }
        }
    }

    void OnplayerHitEnemy()
    {
        this.UnStatic(true);
    }

    public void RunDelayOffDie()
    {

        StartCoroutine(DelayOffEnemy(5f));
    }

    IEnumerator DelayOffEnemy(float time)
    {
        yield return new WaitForSeconds(time);
        foreach (TweenAlpha tw in _TweenAl)
        {
            tw.enabled = true;
        }
    }

    public void SetoffEnemy()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (isdeath && !deaded)
        {
            // deaded makes the delay start only once; it is 3.5 s normally and 7.5 s for
            // isStaredScene enemies.
            deaded = true;
            if (!isStaredScene)
            {
                StartCoroutine(DelayOffEnemy(3.5f));
            }
            else
            {
                StartCoroutine(DelayOffEnemy(7.5f));
            }
        }
    }

    public void UnStatic(bool isUnStatic)
    {
        foreach (Rigidbody2D _rigi in _ListRigi)
        {
            if (isUnStatic)
            {
                _rigi.bodyType = RigidbodyType2D.Dynamic;
                _rigi.gravityScale = 1;
            }
            else
            {
                _rigi.gravityScale = 0;
                _rigi.bodyType = RigidbodyType2D.Kinematic;
            }
        }
    }

    public void setRigibody()
    {

    }

    public void setupBreackForce(float Force)
    {
        foreach (HingeJoint2D _hg in _ListHingleJone2D)
        {
            _hg.breakForce = Force;
            _hg.breakTorque = Force;
        }
    }

    public void setOffHingleJoin2D(bool istate)
    {
        foreach (HingeJoint2D _hg in _ListHingleJone2D)
        {
            // Joints that broke under breakForce are destroyed by the engine and compare equal to
            // null.
            if (_hg != null)
            {
                _hg.enabled = istate;
            }
        }
    }

    public void AddForceEnemyDie(Vector2 _vectorForce)
    {
        // The direction is scaled by DameDieForce: (1,0) with the default 50 gives (50,0).
        this._RigiBodyEnemy.AddForce(_vectorForce * DameDieForce);
    }
}
