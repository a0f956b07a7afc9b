/*
 * Level-select screen that keeps the gold label current and builds one button per map for the
 * current mode. Start reads iskillerMode and clears the old buttons. It then loads the map prefabs
 * from the killermode or map Resources folder, creates an inactive instance of each, hands the
 * prefab array to AllMapLoaded and adds a button carrying each map's index. UIStartScreen calls
 * Start directly after switching mode, so Start has to cope with running more than once.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

public class UISelectLevelControl : MonoBehaviour
{
    
    
    

    public Image _UILevel;
    public Text  txtGold;

    public Sprite SpriteKillerMode;
    public Sprite SpriteParkour;

    public bool iskillermode;

    
    public GameObject btnpref;
    public GameObject contentParent;

    AllMapLoaded _AllloadMapData;

    public UISelectLevelControl()
    {

    }

    public void Awake()
    {
        int gold = StorageLocal.Instance.getGold();
        // "n0" adds the culture's group separators and no decimals, e.g. 12345 becomes "12,345".
        string _goldRender = gold.ToString("n0");
        txtGold.text = _goldRender;

        this.RegisterListener(EventID.OnChangeGold, OnchangeGoldEvent);
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeGold, OnchangeGoldEvent);
    }

    private void OnchangeGoldEvent(object obj)
    {
        // The payload must be a boxed int; any other type makes this cast throw.
        int _Gold = (int)obj;
        string _goldRender = _Gold.ToString("n0");
        txtGold.text = _goldRender;

    }

    public void Start ()
    {
        iskillermode = StorageLocal.Instance.iskillerMode;

        
        for(int i = 0; i < contentParent.transform.childCount; i++)
        {
            if (contentParent.transform.GetChild(i).gameObject != null)
            {
                // Destroy takes effect at the end of the frame, so childCount and the indices stay
                // stable during this loop, and the old buttons are still present while the new
                // ones are added.
                Destroy(contentParent.transform.GetChild(i).gameObject);
            }
        }
        _AllloadMapData = FindObjectOfType<AllMapLoaded>();

        GameObject[] Maps;
        if(iskillermode)
            Maps = Resources.LoadAll<GameObject>("killermode");
        else
            Maps = Resources.LoadAll<GameObject>("map");
      
        for (int i = 0; i < Maps.Length; i++)
        {
            GameObject g = Instantiate(Maps[i], Maps[i].transform.position, Quaternion.identity);
            g.SetActive(false);
        }
       
        // Receives the loaded prefabs, not the inactive instances made above.
        _AllloadMapData.setListAllMap(Maps);

        
        for (int i = 0; i < Maps.Length; i++)
        {
            GameObject _Btn = Instantiate(btnpref, btnpref.transform.position, Quaternion.identity);
            // The index i is the map's position in the array given to AllMapLoaded.
            _Btn.GetComponent<UIbtnSelectLevel>().SetonStart(i);
            _Btn.transform.SetParent(contentParent.transform);
            _Btn.SetActive(true);
        }

        int allMapsOvered = StorageLocal.Instance.GetAllmapisOvered(Maps.Length);

        if(iskillermode)
        {
            _UILevel.sprite = SpriteKillerMode;
        }
        else
        {
            _UILevel.sprite = SpriteParkour;
        }
    }
    
    public void Back_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();

        FindObjectOfType<UIStartScreen>().setonStart();
        
    }

}
