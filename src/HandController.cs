/*
 * Attaches both hands to a rope. When this hand touches a Rope-tagged body, it notifies the parent
 * Rope_ladder if there is one and stops the player. If neither hold flag is set, it switches the
 * player to rope holding and adds a HingeJoint2D to this hand and to holdhand2, both connected to
 * the rope's Rigidbody2D. Leaving the rope clears holded on both hands half a second later.
 */
using System.Collections;
using Facebook.Unity;
using UnityEngine;

public class HandController : MonoBehaviour
{
    public GameObject _Hand2;
    public GameObject _HandHand2;
    public GameObject thisHand;
    public GameObject thisHandHand;
    /// <summary>
    /// Must carry HandController. Its flags are set too, so whichever hand touches first claims the
    /// hold for both.
    /// </summary>
    public GameObject holdhand2;
    public bool isholding=false;
    public bool holded=false;
    public PlayerController _Player;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Rope"))
        {
            if (collision.gameObject.GetComponentInParent<Rope_ladder>())
            {
                collision.gameObject.GetComponentInParent<Rope_ladder>().OnPostEven();
            }

            _Player.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            if (!holded && !isholding )

            {


                _Player.ChangeHoldRopebyHand();
                isholding = true;

                holdhand2.GetComponent<HandController>().isholding = true;


                holdhand2.GetComponent<HandController>().holded = true;

                    HingeJoint2D hj = this.gameObject.AddComponent<HingeJoint2D>();

                    hj.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>();

                    // Copies this hand's rotations to the other hand so both line up before the
                    // second joint is added.
                    _Hand2.transform.rotation = thisHand.transform.rotation;
                    _HandHand2.transform.rotation = thisHandHand.transform.rotation;
                
     
                    HingeJoint2D hj2 = holdhand2.gameObject.AddComponent<HingeJoint2D>();
                   

                    hj2.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>();
                  
                    holded = true;


                
                hj.autoConfigureConnectedAnchor = true;
                    if (collision.contacts.Length > 0)
                    {
                        // Converts the world contact point into the hand's local space so the
                        // joint pivots where the hand touched the rope.
                        hj.anchor = hj.transform.InverseTransformPoint(collision.contacts[0].point);
                    }

                    hj2.autoConfigureConnectedAnchor = true;

                    if (collision.contacts.Length > 0)
                    {
                        hj2.anchor = hj2.transform.InverseTransformPoint(collision.contacts[0].point);
                    }
                
            }
              
        }

        
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Rope"))
        {
            StartCoroutine(TimeCantHold());
        }
    }

    /// <summary>
    /// Clears only holded on both hands; isholding is not reset here.
    /// </summary>
    public IEnumerator TimeCantHold()
    {
        yield return new WaitForSeconds(0.5f);
        holdhand2.GetComponent<HandController>().holded=false;
        holded = false;

    }
}
