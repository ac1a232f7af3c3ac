/*
 * Singleton for the PVZ scene: Awake reads the mode and current level from the shared config
 * asset, and StartGame sets MenuController's start flag and hides the selection panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PVZGameManager : MonoBehaviour
{
    //单例模式
    public static PVZGameManager Instance;
    public string PVZGameMode;
    public GameObject plant;
    public GameObject Sv;
    public GameManagerConf gameManagerConf;
    public PVZLevel level;
    
    void Awake()
    {
        // Set in Awake so carts and other scripts can read PVZGameMode in their own callbacks.
        Instance = this;
        GetGameManagerConf();
    }
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only sees active objects, so "SV" must be active when the scene starts
        // for StartGame to hide it.
        Sv = GameObject.Find("SV");
    }

    void Update()
    {
        
    }
    public void StartGame()
    {
        MenuController.Instance.StartGameBool = true;
        Sv.SetActive(false);
    }
    public void GetGameManagerConf()
    {
        gameManagerConf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        PVZGameMode = gameManagerConf.PVZGameMode;
        level = gameManagerConf.currPVZLevel;
    }
    public void OpenUI(GameObject curUI)
    {
        curUI.SetActive(true);
    }
    public void CloseUI(GameObject curUI)
    {
        curUI.SetActive(false);
    }
}
