/*
 * Counts living stickman enemies for killer mode and reports level completion. Start registers for
 * OnEnemyDie. Each such event recounts the active Enemy_stickman-tagged objects whose
 * Enemy_Stickman is not isdeath and updates the "X n" texts. It then posts OnPlayerCompleted with
 * true when none remain, or false otherwise.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

public class killermode : MonoBehaviour
{
    public Text txtHealth;
    public Text txtNumEnemy;
    public int NumEnemy;
    public int numHealth;
    GameObject[] ListEnemy;
    GameController _GameCtrl;
    System.Action<object> _OnEnemyDieListener;
    public void Awake()
    {
    }
    // Start is called before the first frame update
    public void Start()
    {
        _GameCtrl = GetComponent<GameController>();

        _OnEnemyDieListener = (param) => OnPostEventEnemyDie();
        this.RegisterListener(EventID.OnEnemyDie, _OnEnemyDieListener);

    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnEnemyDie, _OnEnemyDieListener);
    }
    private void OnPostEventEnemyDie()
    {

        setonStart();
        NumEnemy = returnnumberEnemyLife();
        if (NumEnemy > 0)
        {
            this.PostEvent(EventID.OnPlayerCompleted, false);
        }
        else
        {
            this.PostEvent(EventID.OnPlayerCompleted, true);
            // Set after setupUI has already drawn the text, so the health label keeps its old
            // number until setupUI runs again.
            numHealth = 0;
        }
    }
    public void setonStart()
    {

        NumEnemy = returnnumberEnemyLife();
        setupUI();

    }
    public void setupUI()
    {
        if (txtNumEnemy != null)
        {
            txtNumEnemy.text = "X " + NumEnemy.ToString();
        }
        if (txtHealth != null)
        {
            txtHealth.text = "X " + numHealth.ToString();
        }
    }
    private int returnnumberEnemyLife()
    {
        int aliveCount = 0;
        // FindGameObjectsWithTag returns only active objects, and each must carry an
        // Enemy_Stickman component; three found with one dead gives 2.
        ListEnemy = GameObject.FindGameObjectsWithTag("Enemy_stickman");
        foreach (GameObject e in ListEnemy)
        {
            if (!e.GetComponent<Enemy_Stickman>().isdeath)
            {
                aliveCount++;
            }
        }
        return aliveCount;

    }
    public void setnumHealth()
    {
        numHealth = 2;
    }
}
