using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Full-screen touch area. Before aiming, a press and a release charge and launch the run (outside the
/// Tutorial, where the start button does it); while Cantouch is set, a press and a release pick the jump direction.
/// </summary>
public class TouchScreen : MonoBehaviour
{
    public bool Cantouch;
    public bool isChoosedDirec;
    public bool isChoosseDieced;
    public Vector3 _Direction;
    UIGameController _UIGameController;
    bool isTutorial;

    void Start()
    {
        _UIGameController = FindObjectOfType<UIGameController>();
        isTutorial = SceneManager.GetActiveScene().name == "Tutorial";
    }

    void Update()
    {
        if (!Cantouch)
        {
            if (isTutorial)
            {
                return;
            }
            if (Input.GetMouseButtonDown(0))
            {
                _UIGameController.PointerDown_Click();
            }
            if (Input.GetMouseButtonUp(0))
            {
                _UIGameController.PointerUp_Click();
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                isChoosedDirec = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                // The touched point in the world becomes the jump target read by PlayerController.
                _Direction = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                isChoosseDieced = true;
                Cantouch = false;
                this.PostEvent(EventID.OnPlayerClickTarget);
            }
        }
    }

    public void setonStart()
    {
        Cantouch = false;
        isChoosedDirec = false;
        isChoosseDieced = false;
    }
}
