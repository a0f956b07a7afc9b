/*
 * Disables the Button on this GameObject when OnPlayerBlockBtnJump3 carries true and enables it on
 * false, so it stops or resumes responding to clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial_ListenBlockbtnJump : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        this.RegisterListener(EventID.OnPlayerBlockBtnJump3, OnPlayerBlockBtnJump3Event);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPlayerBlockBtnJump3, OnPlayerBlockBtnJump3Event);
    }
    private void OnPlayerBlockBtnJump3Event(object obj)
    {
        // Payload must be a bool; another type makes the cast throw.
        bool status = (bool)obj;
        if (status)
        {
            GetComponent<Button>().enabled = false;
        }
        else
        {
            GetComponent<Button>().enabled = true;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
