/*
 * Runs the sandbox and level scene where the player places and removes role prefabs on a red and a
 * blue side and manages saved level layouts. Awake loads the shared config so the mode and start
 * level exist before Start, which finds the scene UI, sets default limits and either shows level
 * management (sandbox) or places the configured level (level mode). Until MenuController reports
 * the game started, each Update copies the team arrays and counts from MenuController, refreshes
 * the labels and handles touches. Levels are saved with the ES3 library in two files, one for the
 * list of level names and one for the layouts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class AllStarGameManager : MonoBehaviour
{
    //单例模式
    public static AllStarGameManager Instance;
    /// <summary>
    /// Set from the config in Awake; an empty value becomes "SandBox" in Start.
    /// </summary>
    public string ASGameMode;
    public bool StartGameBool;//判断是否开始游戏
    /// <summary>
    /// When true, LevelPlaceRole places nothing, so neither the start level nor a loaded level is
    /// built.
    /// </summary>
    public bool isSandBox;//是否是沙盒
    //角色选择部分
    public string 选中角色名称;//当前选择的角色的名称
    public GameObject 选中角色物体;//当前选择的角色所对应的预制体（即游戏物体）
    public GameObject[] RolePrefab;//角色预制体的数组（即所有角色的游戏物体的数组）
    /// <summary>
    /// Running cost totals, raised on each placement and lowered on each delete, checked against
    /// the max prices in ClickGet.
    /// </summary>
    public int 红队价格;//红队总价格
    public int 蓝队价格;//蓝队总价格
    //摄像机
    public Camera 主摄像机;
    public GameObject 旋转摄像机;
    public GameObject Role;
    public GameObject Others;
    public GameObject Sv;//角色选择界面
    public GameObject 关卡管理按钮;
    public GameObject 关卡编辑界面;
    /// <summary>
    /// Shared asset that SaveLevel overwrites and stores; its contents change on each save.
    /// </summary>
    public AllStarLevel levelTest;
    public AllStarLevel levelLoad;
    public AllStarLevel levelStart;
    //关卡数据
    public List<string> LevelList;
    public string levelName;

    public Text 红队人数Text;
    public Text 蓝队人数Text;
    public Text 红队价格Text;
    public Text 蓝队价格Text;
    public Text 红队最大人数Text;
    public Text 蓝队最大人数Text;
    public Text 红队最大价格Text;
    public Text 蓝队最大价格Text;
    //开始游戏界面
    public int 红队最大人数;
    public int 蓝队最大人数;
    public int 红队最大价格;
    public int 蓝队最大价格;
    public GameObject 删除按钮;
    public GameObject[] 红队数组;
    public GameObject[] 蓝队数组;
    public float 红队人数;
    public float 蓝队人数;
    public int 当前价格;//当前所选物体的价格
    //关卡管理部分
    public Dropdown DD;
    /// <summary>
    /// Reused scratch option while InitDropdown fills the dropdown.
    /// </summary>
    Dropdown.OptionData DDData;
    public Text LevelName;
    public Text MaxPrice;
    public Text MaxRoleNum;
    public GameManagerConf gameManagerConf;

    void Awake()
    {
        // Set in Awake so other scripts can reach this instance from their Start.
        Instance = this;
        GetGameManagerConf();
    }
    // Start is called before the first frame update
    void Start()
    {
        GetLevelList();

        StartGameBool = MenuController.Instance.StartGameBool;

        // Every GameObject under Resources/Prefabs; RolePrefabList searches this by object name.
        RolePrefab = Resources.LoadAll<GameObject>("Prefabs");
        红队价格 = 0;
        蓝队价格 = 0;
        主摄像机 = MenuController.Instance.主摄像机;
        旋转摄像机 = MenuController.Instance.旋转摄像机;
        //用于生成物体
        Role = GameObject.Find("Role");
        Others = GameObject.Find("Others");

        // GameObject.Find only finds active objects, so these labels must be active when the scene
        // starts or GetComponent is called on null.
        红队人数Text = GameObject.Find("红队人数").GetComponent<Text>();
        蓝队人数Text = GameObject.Find("蓝队人数").GetComponent<Text>();
        红队价格Text = GameObject.Find("红队价格").GetComponent<Text>();
        蓝队价格Text = GameObject.Find("蓝队价格").GetComponent<Text>();
        红队最大人数Text = GameObject.Find("红队最大人数").GetComponent<Text>();
        蓝队最大人数Text = GameObject.Find("蓝队最大人数").GetComponent<Text>();
        红队最大价格Text = GameObject.Find("红队最大价格").GetComponent<Text>();
        蓝队最大价格Text = GameObject.Find("蓝队最大价格").GetComponent<Text>();

        删除按钮 = GameObject.Find("删除按钮");
        levelTest = Resources.Load<AllStarLevel>("Level/TestLevel/TestLevel");
        //默认显示最大价格与总人数
        红队最大人数 = 50;
        蓝队最大人数 = 50;
        红队最大价格 = 9999;
        蓝队最大价格 = 9999;
        // Config with no mode set falls back to sandbox behaviour.
        if (ASGameMode == "")
        {
            ASGameMode = "SandBox";
        }
        switch (ASGameMode)
        {
            case "SandBox"://沙盒模式
                关卡管理按钮.SetActive(true);
                break;
            case "Level"://关卡模式
                关卡管理按钮.SetActive(false);
                // Level mode builds the configured start level immediately.
                LevelPlaceRole(levelStart);
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        DeleteColor();
        // Team arrays and counts are owned by MenuController; this copy runs before the labels are
        // written so they show the current frame's values.
        获得队伍数组();//每帧更新，获取数组的值
        赋值给Text();
        if (StartGameBool)//判断游戏开始没
        {
            // Once the game has started, placement input is no longer handled.
            MenuController.Instance.ASSuccess(levelStart);
        }
        else
        {
            StartGameBool = MenuController.Instance.StartGameBool;
            // Re-resolved every frame so a change of selected name takes effect at once; the
            // delete marker matches no prefab and yields null.
            选中角色物体 = RolePrefabList(选中角色名称);
            Click();
        }
    }
    private void 获得队伍数组()
    {
        红队数组 = MenuController.Instance.红队数组;
        蓝队数组 = MenuController.Instance.蓝队数组;
        红队人数 = MenuController.Instance.红队人数;
        蓝队人数 = MenuController.Instance.蓝队人数;
    }
    //点击生成物体,移动端
    void Click()
    {
        // Nothing selected, nothing to place or delete.
        if (选中角色名称 == "")
        {
            return;
        }
        print("ANDROID");
        //如果点击到UI就不执行下面
        if (EventSystem.current.IsPointerOverGameObject())
        {
            return;
        }
        if (IsPointerOverUIObject())
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            // Acts on the first touch only when it ends, so one tap makes at most one placement.
            if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended))
            {
                ClickGet();
            }
        }
    }
    private void ClickGet()
    {
        RaycastHit hit;
        // Uses the mouse position, which Unity also reports for the touch on mobile.
        Ray ray = 主摄像机.ScreenPointToRay(Input.mousePosition);//把鼠标点击的位置轉換成射線  
        if (Physics.Raycast(ray, out hit))//射線碰撞   
        {
            Vector3 端点 = hit.point;
            switch (选中角色名称)
            {
                // Delete mode removes the hit object only if it carries a team tag, refunding that
                // role's price to its team; in level mode only red objects can be removed.
                case ("删除"):
                    switch (ASGameMode)
                    {
                        case "SandBox":
                            if (hit.collider.gameObject.tag == "红队")
                            {
                                红队价格 -= hit.collider.gameObject.GetComponent<MainController>().role.价格;
                                Destroy(hit.collider.gameObject);
                            }
                            else if (hit.collider.gameObject.tag == "蓝队")
                            {
                                蓝队价格 -= hit.collider.gameObject.GetComponent<MainController>().role.价格;
                                Destroy(hit.collider.gameObject);
                            }
                            break;
                        case "Level":
                            if (hit.collider.gameObject.tag == "红队")
                            {
                                红队价格 -= hit.collider.gameObject.GetComponent<MainController>().role.价格;
                                Destroy(hit.collider.gameObject);
                            }
                            break;
                    }

                    break;
                default:
                 switch (ASGameMode)
                    {
                        case "SandBox":
                            // Side is set by the hit x: negative x is red, zero or positive is
                            // blue. A placement also needs room under the max count and price,
                            // e.g. red total 9990 with price 10 gives 10000 > 9999 and is refused.
                            if (红队数组.Length < 红队最大人数 && 端点.x < 0 && 红队价格 + 当前价格 <= 红队最大价格)//红队判断
                            {
                                红队价格 += 当前价格;
                                Instantiate(选中角色物体, 端点, new Quaternion(0f, 0f, 0f, 0f), Role.transform);
                            }
                            else if (蓝队数组.Length < 蓝队最大人数 && 端点.x >= 0 && 蓝队价格 + 当前价格 <= 蓝队最大价格)//蓝队判断
                            {
                                蓝队价格 += 当前价格;
                                Instantiate(选中角色物体, 端点, new Quaternion(0f, 0f, 0f, 0f), Role.transform);
                            }
                            break;
                        case "Level":
                            // Level mode only lets the player add to the red side.
                            if (红队数组.Length < 红队最大人数 && 端点.x < 0 && 红队价格 + 当前价格 <= 红队最大价格)//红队判断
                            {
                                红队价格 += 当前价格;
                                Instantiate(选中角色物体, 端点, new Quaternion(0f, 0f, 0f, 0f), Role.transform);
                            }
                            break;
                    }
                    
                    break;
            }
        }
    }
    /// <summary>
    /// Linear search by prefab name; returns the first match or null when the name is empty, the
    /// delete marker, or unknown.
    /// </summary>
    private GameObject RolePrefabList(string 当前角色)
    {
        for (int i = 0; i < RolePrefab.Length; i++)
        {
            if(RolePrefab[i].name == 当前角色)
            {
                return RolePrefab[i];
            }
        }
        return null;
    }
    private void 赋值给Text()
    {
        红队人数Text.text = 红队人数.ToString();
        蓝队人数Text.text = 蓝队人数.ToString();
        红队价格Text.text = 红队价格.ToString();
        蓝队价格Text.text = 蓝队价格.ToString();
        红队最大人数Text.text = 红队最大人数.ToString();
        蓝队最大人数Text.text = 蓝队最大人数.ToString();
        红队最大价格Text.text = 红队最大价格.ToString();
        蓝队最大价格Text.text = 蓝队最大价格.ToString();
    }
    //判断是否点击到UI，是返回True
    private bool IsPointerOverUIObject()
    {
        // Raycasts all UI under the current mouse position; any hit counts as over UI.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }
    //关卡管理
    void GetLevelList()
    {
        LevelList = new List<string>();
        // With no saved list file or key the list stays empty and the dropdown shows the no-save
        // caption.
        if(ES3.KeyExists("LevelList","Game/AllStar/PlayerLevelList.es3")){
            LevelList=ES3.Load<List<string>>("LevelList","Game/AllStar/PlayerLevelList.es3");
        }
        InitDropdown();
    }
    void InitDropdown()
    {
        DD.options.Clear();
        // The first level becomes the default selection, since ChooseLevel only runs when the
        // dropdown value changes.
        if(LevelList.Count > 0){
            for(int i = 0; i < LevelList.Count; i++)
            {
                DDData = new Dropdown.OptionData();
                DDData.text = LevelList[i];
                DD.options.Add(DDData);
            }
            DD.captionText.text = LevelList[0];
            levelName = DD.options[0].text;
        }else{
            DD.captionText.text = "无存档";
            // Empty levelName makes LoadLevel and DeleteLevel show a tip and stop.
            levelName = "";
        }
        
    }
    public void ChooseLevel()
    {
        levelName = DD.options[DD.value].text;
    }
    //保存关卡
    public void SaveLevel()
    {
        // All three inputs must be filled; the price and count fields must hold integer text
        // because they go through int.Parse.
        if(LevelName.text=="" || MaxPrice.text == "" || MaxRoleNum.text == ""){
            MenuController.Instance.SetTips("请输入完整信息");
        }else{
            levelTest.RoleNameList.Clear();
            levelTest.Pos.Clear();
            levelTest.levelName = LevelName.text;
            levelTest.MaxPrice = int.Parse(MaxPrice.text);
            levelTest.MaxRoleNum = int.Parse(MaxRoleNum.text);
            // Only the blue team is recorded, as parallel lists of role names and world positions
            // with matching indices.
            for(int i = 0; i < 蓝队数组.Length; i++)
            {
                levelTest.RoleNameList.Add(蓝队数组[i].GetComponent<MainController>().role.name);
                levelTest.Pos.Add(蓝队数组[i].transform.position);
            }
            // Saving under an existing name overwrites that layout; the name list gains an entry
            // only for a new name.
            ES3.Save<AllStarLevel>(levelTest.levelName,levelTest,"Game/AllStar/PlayerLevelSave.es3");
            if(!LevelList.Contains(LevelName.text))
            {
                LevelList.Add(levelTest.levelName);
                ES3.Save<List<string>>("LevelList",LevelList,"Game/AllStar/PlayerLevelList.es3");
            }
            // Rebuilds the dropdown, which also resets the selection to the first level.
            GetLevelList();
            CloseUI(关卡编辑界面);
        }
    }
    public void LoadLevel()
    {
        if(levelName==""){
            MenuController.Instance.SetTips("没有存档哦~~");
            return;
        }
        // Clears the pool and every spawned child of Role and Others before placing the saved
        // layout. Destroy takes effect at the end of the frame, so childCount stays fixed while
        // the loops run.
        PoolManager.Instance.Clear();
        if(Role.transform.childCount>0)
        {
            for(int i=0;i<Role.transform.childCount;i++)
            {
                Destroy(Role.transform.GetChild(i).gameObject);
            }
        }
        if(Others.transform.childCount>0)
        {
            for(int i=0;i<Others.transform.childCount;i++)
            {
                Destroy(Others.transform.GetChild(i).gameObject);
            }
        }
        // If the key is missing, levelLoad keeps whatever it held before, and a null value places
        // nothing.
        if(LevelList.Count>0 && ES3.KeyExists(levelName,"Game/AllStar/PlayerLevelSave.es3")){
            levelLoad=ES3.Load<AllStarLevel>(levelName,"Game/AllStar/PlayerLevelSave.es3");
        }
        
        LevelPlaceRole(levelLoad);
        CloseUI(关卡编辑界面);
    }
    public void DeleteLevel()
    {
        if(levelName==""){
            MenuController.Instance.SetTips("没有存档哦~~");
            return;
        }
        // Removes the layout and the name, saves the shortened list, then rebuilds the dropdown so
        // levelName moves to the first remaining level or becomes empty.
        ES3.DeleteKey(levelName,"Game/AllStar/PlayerLevelSave.es3");
        LevelList.Remove(levelName);
        ES3.Save<List<string>>("LevelList",LevelList,"Game/AllStar/PlayerLevelList.es3");
        GetLevelList();
    }
    /// <summary>
    /// Resets both price totals, takes red limits from the level and resets blue to the defaults,
    /// then spawns each saved role, choosing its team by the sign of its x position as ClickGet
    /// does.
    /// </summary>
    private void LevelPlaceRole(AllStarLevel curLevel)
    {
        if(this.isSandBox){
            return;
        }
        if(curLevel != null){
            红队价格=0;
            蓝队价格=0;
            红队最大人数 = curLevel.MaxRoleNum;
            蓝队最大人数 = 50;
            红队最大价格 = curLevel.MaxPrice;
            蓝队最大价格 = 9999;
            for(int i = 0; i < curLevel.RoleNameList.Count; i++)
            {
                Vector3 端点 = curLevel.Pos[i];
                if (端点.x < 0)//红队判断
                {
                    // Assumes every saved name still matches a prefab in RolePrefab.
                    红队价格 += RolePrefabList(curLevel.RoleNameList[i]).GetComponent<MainController>().role.价格;
                    Instantiate(RolePrefabList(curLevel.RoleNameList[i]), 端点, new Quaternion(0f, 0f, 0f, 0f), Role.transform);
                }
                else if (端点.x >= 0)//蓝队判断
                {
                    蓝队价格 += RolePrefabList(curLevel.RoleNameList[i]).GetComponent<MainController>().role.价格;
                    Instantiate(RolePrefabList(curLevel.RoleNameList[i]), 端点, new Quaternion(0f, 0f, 0f, 0f), Role.transform);
                }
            }
        }
        
    }
    public void GetGameManagerConf()
    {
        // Called from Awake so the mode and start level are known before Start reads them.
        gameManagerConf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        ASGameMode = gameManagerConf.ASGameMode;
        levelStart = gameManagerConf.currASLevel;
    }
    private void DeleteColor()
    {
        if (选中角色名称 == "删除")
        {
            删除按钮.GetComponent<Image>().color = Color.green;
        }
        else
        {
            删除按钮.GetComponent<Image>().color = Color.white;
        }
    }
    /// <summary>
    /// Setting the shared flag makes Update stop handling placement and start calling ASSuccess on
    /// the next frame.
    /// </summary>
    public void StartGame()
    {
        MenuController.Instance.StartGameBool = true;
        Sv.SetActive(false);
        关卡管理按钮.SetActive(false);
        关卡编辑界面.SetActive(false);
    }
    public void OpenUI(GameObject curUI)
    {
        curUI.SetActive(true);
    }
    public void CloseUI(GameObject curUI)
    {
        curUI.SetActive(false);
    }
    //选中删除按钮
    public void DeleteRoleObj()
    {
        选中角色物体=null;
        选中角色名称="删除";
    }
}
