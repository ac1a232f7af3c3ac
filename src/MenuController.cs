/*
 * Singleton that tracks the player's saved progress and decides how a match ends. Awake sets
 * Instance and loads PlayerConf from an ES3 file. If no save exists, it writes a default one.
 * Every frame it recounts the objects tagged 红队 and 蓝队 and refreshes the money label. ASSuccess,
 * PVZSuccess and Fail read those counts and use the end flag so that only the first result takes
 * effect. They freeze time, show EndUI, and on the first clear of a level hand out rewards through
 * GenerateRewardCard. Every AddSave method reloads the save, appends the value if it is missing,
 * saves, and then reloads again.
 */
using System.Collections.Generic;//字典list
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;//引用UI
public class MenuController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. SetTips reads its UI through this reference.
    /// </summary>
    public static MenuController Instance;

    //开始游戏判定
    public bool StartGameBool;

    public Camera 主摄像机;
    public GameObject 旋转摄像机;

    public int 战吼次数; /// <summary>
    /// 战吼亡语次数
    /// </summary>
    public int 亡语次数;

    /// <summary>
    /// Start only checks "全战" and "PVZ", and both set StartGameBool to false. Any other value
    /// leaves it unchanged.
    /// </summary>
    public string GameMode;

    public AllStarLevel allstarlevel;
    public PVZLevel pvzlevel;

    //游戏结束标志
    public bool end;
    public GameObject EndUI;
    public Text EndText;

    public GameObject 提示;
    public Text 提示Text;

    public GameObject 奖励列表;
    public GameObject 奖励列表SV;

    /// <summary>
    /// Start overwrites this with the prefab loaded from Resources.
    /// </summary>
    public GameObject rewardCard;

    /// <summary>
    /// Balance held in memory. GetPlayerConf sets it from the save only when the save file exists.
    /// </summary>
    public int Money;
    public Text MoneyText;

    public GameObject[] RolePrefab;
    public GameObject[] 红队数组;
    public GameObject[] 蓝队数组;

    /// <summary>
    /// Float copies of the team array lengths, refreshed every frame.
    /// </summary>
    public float 红队人数;
    public float 蓝队人数;

    public PlayerConf playerconf;
    private void Awake()
    {
        Instance = this;
        // Awake runs before any Start, so other scripts' Start methods already see Instance and
        // playerconf set.
        GetPlayerConf();
    }
    // Start is called before the first frame update
    void Start()
    {
        rewardCard = Resources.Load<GameObject>("Card/CardPrefabs/RewardCard");
        RolePrefab = Resources.LoadAll<GameObject>("Prefabs/角色");
        switch (GameMode)
        {
            case "全战":
                StartGameBool = false;
                break;
            case "PVZ":
                StartGameBool = false;
                break;
        }
        // Resets the time scale and the end flag at scene start, because the end-of-match methods
        // leave timeScale at 0.
        Time.timeScale = 1;
        end = false;

        战吼次数 = 1;
        亡语次数 = 1;
    }
    private void Update()
    {
        // The label is optional. Scenes without one skip the update.
        if (MoneyText)
        {
            MoneyText.text = Money.ToString();
        }
        // Recounting every frame keeps the team arrays current as units spawn or are destroyed.
        // The end-of-match checks rely on these arrays instead of searching the scene again.
        获得阵营人员();
    }
    protected void 获得阵营人员()
    {
        红队数组 = GameObject.FindGameObjectsWithTag("红队");
        蓝队数组 = GameObject.FindGameObjectsWithTag("蓝队");
        红队人数 = 红队数组.Length;
        蓝队人数 = 蓝队数组.Length;
    }
    public void GetPlayerConf()
    {
        // The Resources asset serves as the template. If the save key exists, the saved copy
        // replaces it.
        playerconf = Resources.Load<PlayerConf>("PlayerConf/PlayerConf");
        if (ES3.KeyExists("Player", "Game/Player/PlayerConf.es3"))//在URL中存在第一个参数key
        {
            playerconf = ES3.Load<PlayerConf>("Player", "Game/Player/PlayerConf.es3");
            Money = playerconf.Money;
        }
        else
        {
            // Builds a default save: three starter roles, level 1 unlocked in both level lists,
            // and zero money. It is written immediately, so the next call takes the load branch.
            playerconf.playerName = "Player";
            playerconf.RoleList = new List<string>();
            playerconf.RoleList.Add("土匪");
            playerconf.RoleList.Add("豌豆射手");
            playerconf.RoleList.Add("向日葵");
            playerconf.ASLevelList.Add(1);
            playerconf.PVZLevelList.Add(1);
            Money = 0;
            ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        }
    }
    public void AddSavePlayerRole(string curRoleName)
    {
        // Reloading first means the duplicate check runs against the saved data. A role already
        // present is neither added nor saved again. The final reload refreshes playerconf and
        // Money from the file.
        GetPlayerConf();
        if (playerconf.RoleList.Contains(curRoleName) == false)
        {
            playerconf.RoleList.Add(curRoleName);
            ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        }
        GetPlayerConf();

    }
    public void AddSaveProp(string curPropName)
    {
        GetPlayerConf();
        if (playerconf.PropList.Contains(curPropName) == false)
        {
            playerconf.PropList.Add(curPropName);
            ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        }
        GetPlayerConf();

    }
    public void AddSavePlayerASLevel(int ASLevelNum)
    {
        GetPlayerConf();
        if (playerconf.ASLevelList.Contains(ASLevelNum) == false)
        {
            playerconf.ASLevelList.Add(ASLevelNum);
            ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        }
        GetPlayerConf();
    }
    public void AddSavePlayerCompleteASLevel(int ASLevelNum)
    {
        GetPlayerConf();
        if (playerconf.ASCompleteLevelList.Contains(ASLevelNum) == false)
        {
            playerconf.ASCompleteLevelList.Add(ASLevelNum);
            ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        }
        GetPlayerConf();
    }
    public void AddSavePlayerPVZLevel(int PVZLevelNum)
    {
        GetPlayerConf();
        if (playerconf.PVZLevelList.Contains(PVZLevelNum) == false)
        {
            playerconf.PVZLevelList.Add(PVZLevelNum);
            ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        }
        GetPlayerConf();
    }
    public void AddSavePlayerCompletePVZLevel(int PVZLevelNum)
    {
        GetPlayerConf();
        if (playerconf.PVZCompleteLevelList.Contains(PVZLevelNum) == false)
        {
            playerconf.PVZCompleteLevelList.Add(PVZLevelNum);
            ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        }
        GetPlayerConf();
    }
    public void SavePlayerMoney(int curMoney)
    {
        // The trailing reload sets Money to the saved value. For example, with Money at 50 and a
        // 20 coin reward, 70 is saved and Money stays 70.
        GetPlayerConf();
        playerconf.Money = curMoney;
        ES3.Save("Player", playerconf, "Game/Player/PlayerConf.es3");
        GetPlayerConf();
    }
    public void SetTips(string tipsInfo)
    {
        // Uses the singleton's tip objects rather than this component's fields.
        Instance.提示.SetActive(true);
        Instance.提示Text.text = tipsInfo;
    }
    public void GenerateRewardCard(string curRewardRole, int curRewardNum)
    {
        // The card is created under the reward list before the reward type is checked, so coin and
        // level rewards show a card too.
        GameObject rewardCard1 = Instantiate(rewardCard, 奖励列表SV.transform.position, 奖励列表SV.transform.rotation, 奖励列表SV.transform);
        rewardCard1.GetComponent<RewardCardController>().rewardRole = curRewardRole;
        rewardCard1.GetComponent<RewardCardController>().rewardNum = curRewardNum;
        // Reward "金币" adds the amount to money. "关卡" unlocks level number curRewardNum in both
        // level lists, so 3 unlocks level 3 in each. Names found in GameConf.PropList are saved as
        // props, and any other name is saved as a role.
        if (curRewardRole == "金币")
        {
            Money = Money + curRewardNum;
            SavePlayerMoney(Money);
            return;
        }
        if (curRewardRole == "关卡")
        {
            AddSavePlayerPVZLevel(curRewardNum);
            AddSavePlayerASLevel(curRewardNum);
            return;
        }
        if (GameManager.Instance.GameConf.PropList.Contains(curRewardRole) == true)
        {
            AddSaveProp(curRewardRole);
        }
        else
        {
            AddSavePlayerRole(curRewardRole);
        }
    }
    public void ASSuccess(AllStarLevel curLevel)
    {
        // Once a result has been shown, later calls return without effect.
        if (end)
        {
            return;
        }
        switch (AllStarGameManager.Instance.ASGameMode)
        {
            case "SandBox":
                // In SandBox mode, an empty blue team gives red the win. Blue is checked first, so
                // if both teams are empty, red is shown as the winner.
                if (蓝队数组.Length == 0)
                {
                    end = true;
                    Time.timeScale = 0;
                    EndUI.SetActive(true);
                    EndText.text = "红队胜利";
                }
                else if (红队数组.Length == 0)
                {
                    end = true;
                    Time.timeScale = 0;
                    EndUI.SetActive(true);
                    EndText.text = "蓝队胜利";
                }
                break;
            case "Level":
                // Level mode only checks whether blue is empty. This method never declares a
                // red-empty loss.
                if (蓝队数组.Length == 0)
                {
                    end = true;
                    Time.timeScale = 0;
                    EndUI.SetActive(true);
                    EndText.text = "游戏胜利";
                    // Rewards are given only when the level is not yet in the completed list, and
                    // the level is then added to it. rewardNum is read at the same index i as
                    // rewardRole, so it needs at least as many entries.
                    if (playerconf.ASCompleteLevelList.Contains(curLevel.level) == false)
                    {
                        奖励列表.SetActive(true);
                        for (int i = 0; i < curLevel.rewardRole.Count; i++)
                        {
                            GenerateRewardCard(curLevel.rewardRole[i], curLevel.rewardNum[i]);
                        }
                        AddSavePlayerCompleteASLevel(curLevel.level);
                        GetPlayerConf();
                    }
                }
                break;
        }
    }
    public void PVZSuccess(PVZLevel curLevel)
    {
        if (end)
        {
            return;
        }
        // Follows the same rules as the Level branch of ASSuccess, but checks the PVZ completed
        // list.
        if (蓝队数组.Length == 0)
        {
            end = true;
            Time.timeScale = 0;
            EndUI.SetActive(true);
            EndText.text = "游戏胜利";
            if (playerconf.PVZCompleteLevelList.Contains(curLevel.level) == false)
            {
                奖励列表.SetActive(true);
                for (int i = 0; i < curLevel.rewardRole.Count; i++)
                {
                    GenerateRewardCard(curLevel.rewardRole[i], curLevel.rewardNum[i]);
                }
                AddSavePlayerCompletePVZLevel(curLevel.level);
                GetPlayerConf();
            }

        }
    }
    public void Fail()
    {
        if (end)
        {
            return;
        }
        // Sets the flag first, so no success method can overwrite the failure text afterwards.
        end = true;
        Time.timeScale = 0;
        EndUI.SetActive(true);
        EndText.text = "游戏失败";
    }
}
