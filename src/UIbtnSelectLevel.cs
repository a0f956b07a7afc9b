using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One level button of the level list. Shows the level number; a locked level refuses the click,
/// an open one loads the play scene at that level.
/// </summary>
public class UIbtnSelectLevel : MonoBehaviour
{
    public int Level;
    public bool isLock;

    /// <summary>
    /// Called by UISelectLevelControl right after the button is made, before its Start.
    /// </summary>
    public void SetonStart(int index)
    {
        Level = index;
        GetComponentInChildren<Text>(true).text = (index + 1).ToString();
        isLock = StorageLocal.Instance.getLevelLock(index) == 0;
        GetComponent<UILockButton>().setIsLock(isLock);
    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(SelectLevel_Click);
        // UILockButton finds its Button in its own Start, which must have run by now.
        GetComponent<UILockButton>().ChangeStateMyButton();
    }

    public void SelectLevel_Click()
    {
        if (isLock)
        {
            return;
        }
        StorageLocal.Instance.Level = Level;
        SceneManager.LoadScene("GamePlay");
    }
}
