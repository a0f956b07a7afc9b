using UnityEngine;

/// <summary>
/// A red tutorial target: a player part entering it counts one hit, and the target hides.
/// </summary>
public class UITutorialTarget : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<CollisionControler>() != null)
        {
            // The tutorial panel hides itself on pointer up, so it is reached through the
            // tutorial manager on the GameController object rather than searched for.
            UITutorial_Controller _Ctrl = FindObjectOfType<UITutorialManager>()._TutorialPn.GetComponent<UITutorial_Controller>();
            this.PostEvent(EventID.OnPlayerCollisionTargetHelp1, _Ctrl.CountTarget + 1);
            gameObject.SetActive(false);
        }
    }
}
