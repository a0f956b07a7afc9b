/*
 * Handles the first collision of one stickman body part. The relative speed of that hit is
 * compared with the enemy's Health to kill it and post OnEnemyDie, and with a fixed 5 to start the
 * ChangeColor fade and a blood splash. Bullets always kill and are destroyed, while items and
 * traps stop the root body and push it away. Blood splashes are pooled objects turned off after
 * 2.5 s. They spawn only while the blood setting, read from storage and updated by the
 * isActiveBlood event, is on.
 */
using Assets.Scripts.Singleton;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_stickman_component : MonoBehaviour
{
    public Enemy_Stickman _Enem;
    public ChangeColor _ChangeColor;
    /// <summary>
    /// Once set, no later collision on this component is handled.
    /// </summary>
    bool isLock;
    ObjectPool _obj;
    bool isactiveBlood;
    float Dame = 5f;
    System.Action<object> _OnBloodListener;
    void Start()
    {
        _obj = GameObject.FindGameObjectWithTag("ObjectPool").GetComponent<ObjectPool>();
        // A stored value of 0 means blood is off; any other value turns it on.
        if (Singleton<StorageLocal>.Instance.GetEffectBlood() == 0)
        {
            isactiveBlood = false;
        }
        else
        {
            isactiveBlood = true;
        }

        // Kept in a field so OnDestroy removes the same delegate.
        _OnBloodListener = (param) => OnPostEvent((bool)param);
        NorroTec.EventDispatcherExtension.RegisterListener(this, EventID.isActiveBlood, _OnBloodListener);
    }

    void OnDestroy()
    {
        NorroTec.EventDispatcherExtension.RemoveEvent(this, EventID.isActiveBlood, _OnBloodListener);
    }
    void OnPostEvent(bool param)
    {
        isactiveBlood = param;
    }

    public void setisDamed(bool isdame)
    {
        _Enem.isdamed = isdame;
    }

    public bool GetisDamed()
    {
        return _Enem.isdamed;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (!isLock)
        {
            isLock = true;
            float forceCollision = collision.relativeVelocity.magnitude;
            // With the default Health of 1, a hit at 3 units/s kills; a hit at 6 also passes the
            // test below and fades and bleeds as well.
            if (forceCollision >= this._Enem.Health)
            {
                _Enem.UnStatic(true);
                _Enem.isdeath = true;
                EventDispatcher.Instance.PostEvent(EventID.OnEnemyDie);
            }

            if (forceCollision > Dame)
            {
                if (_ChangeColor != null)
                {
                    // Makes the sprite opaque so ChangeColor's Update fades it out again.
                    _ChangeColor.SetonStart();
                    _ChangeColor.issubColor = true;
                }
                if (isactiveBlood)
                {
                    GameObject _Blood = _obj.GetObjectInPooled("Blood_Type2");
                    // The splash is skipped when the pool returns nothing or the collision reports
                    // no contact point.
                    if (_Blood != null && collision.contacts != null && collision.contacts.Length > 0)
                    {
                        _Blood.transform.position = collision.contacts[0].point;
                        if (_Enem.isStaredScene)
                        {
                            // Splashes on isStaredScene enemies are drawn at 0.35 scale.
                            _Blood.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
                        }

                        _Blood.GetComponent<bloodScr>().setOnStart();
                        _Blood.SetActive(true);
                        StartCoroutine(DelaySetOffBlood(_Blood));
                    }
                }
            }

            // A fast bullet can spawn a second splash here besides the one above.
            if (collision.gameObject.CompareTag("bullet"))
            {
                if (isactiveBlood)
                {
                    if (collision.contacts != null && collision.contacts.Length > 0)
                    {
                        GameObject _Blood = _obj.GetObjectInPooled("Blood_Type2");
                        if (_Blood != null)
                        {
                            Vector2 pointCollison = collision.contacts[0].point;
                            _Blood.transform.position = pointCollison;
                            if (_Enem.isStaredScene)
                            {
                                _Blood.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
                            }

                            _Blood.GetComponent<bloodScr>().setOnStart();
                            _Blood.SetActive(true);
                            StartCoroutine(DelaySetOffBlood(_Blood));
                        }
                    }
                }

                // A bullet kills regardless of the hit speed.
                _Enem.UnStatic(true);
                _Enem.isdeath = true;
                Destroy(collision.gameObject);
            }
            else if (collision.gameObject.CompareTag("items") || collision.gameObject.CompareTag("Trap"))
            {
                // The root's velocity is zeroed first so the push below starts from rest.
                _Enem.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                if (isactiveBlood)
                {
                    if (collision.contacts != null && collision.contacts.Length > 0)
                    {
                        GameObject _Blood = _obj.GetObjectInPooled("Blood_Type2");
                        if (_Blood != null)
                        {
                            _Blood.transform.position = collision.contacts[0].point;
                            if (_Enem.isStaredScene)
                            {
                                _Blood.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
                            }

                            _Blood.GetComponent<bloodScr>().setOnStart();
                            _Blood.SetActive(true);
                            StartCoroutine(DelaySetOffBlood(_Blood));
                        }
                    }
                }


                // Pushes the root away from the other object. An offset of (1,0) gives a force of
                // (2000,0).
                Vector2 vectorForce = this.gameObject.transform.position - collision.transform.position;
                _Enem.gameObject.GetComponent<Rigidbody2D>().AddForce(vectorForce * 2000);
            }
        }
    }

    IEnumerator DelaySetOffBlood(GameObject Go)
    {
        yield return new WaitForSeconds(2.5f);
        // Hides the splash 2.5 s after it was shown.
        Go.SetActive(false);
    }
}
