/*
 * Drives one seed card in the lawn mode. It tracks whether the player has enough sun for the role
 * and whether the card's cooldown has run out. A click picks the card as the PVZGameManager's
 * current plant, and while it is picked, releasing the mouse places a copy of the role's object on
 * a free grid cell. Placing spends the price, then 恢复初始值 clears the pick and restarts the
 * cooldown, shown by the Mask fill draining from 1 to 0. Before the game starts, a click removes
 * the card from the SVPlant chosen list instead.
 */
using System.Collections.Generic;
using UnityEngine;
using BribevanServices;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class PVZCardController : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerClickHandler
{
    public bool 游戏开始= false, 游戏结束 = false;
    [SerializeField]
    public RoleAbility role;
    public GameObject 角色;
    [SerializeField]
    public string roleName;
    public GameObject 角色列表物体;
    
    public Text Price;
    public Image Picture,SelectBottom, Deep,Mask;

    //点击选择
    public GameObject StartGame;
    public bool TimeBool,CanPlace;
    public GameObject plant;
    private GameObject plantInGrid;

    private Camera 主摄像机;
    
    private float CDTime; //冷却时间
    public float CDTimeBuff;//冷却buff，1为无冷却，小于1加速，大于1减速
    private float calCD; //用于int计算
    public float currTimeForCd; //用于实际扣除计算

    public GameObject SVPlant;

    private void Awake()
    {
        StartGame = GameObject.Find("StartGame");
        SVPlant = GameObject.Find("SVPlant");
    }

    private void Start()
    {
        主摄像机 = MenuController.Instance.主摄像机;
        角色列表物体 = GameObject.Find("Role");
        role = 角色.GetComponent<MainController>().role;
        roleName = role.roleName;
        Price.text = role.PVZ价格.ToString();
        Picture.sprite = role.roleImg;
        CanPlace = false;
        TimeBool = false;
        CDTimeBuff = 1;
        CDTime = role.PVZ冷却 * CDTimeBuff;
        // calCD is the fill lost per second, so the mask empties over one cooldown. For example, a
        // PVZ冷却 of 5 gives 0.2 per second, taking the fill from 1 to 0 in 5 s. It is taken once
        // here, with CDTimeBuff at 1.
        calCD = 1 / CDTime;
        // Starting below zero makes the first CalCD set TimeBool, so the card is usable at once.
        currTimeForCd = -0.5f;
        Mask.fillAmount = 0;
        plant = 角色;
    }

    private void Update()
    {
        游戏开始 = MenuController.Instance.StartGameBool;
        CDTime = role.PVZ冷却 * CDTimeBuff;

        // Enough sun alone does not allow placing; CanPlace also needs TimeBool. While the
        // cooldown runs, the pick is dropped, so the card cannot stay selected.
        if (SunManager.instance.sunNum >= role.PVZ价格)
        {
            Deep.gameObject.SetActive(false);
            if (TimeBool == false)
            {
                CanPlace = false;
                plant = null;
                GetComponent<Image>().color = Color.white;
            }
            else
            {
                CanPlace = true;
            }
        }
        else
        {
            Deep.gameObject.SetActive(true);
            CanPlace =false;
        }

        CalCD();

        // Only the card whose plant is the manager's current plant reacts to a mouse release, so
        // one pick places at most one plant.
        if (plant != null && plant == PVZGameManager.Instance.plant)
        {
            GetComponent<Image>().color = Color.green;
            PlaceOnly();
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }

    private void CalCD()
    {
        if (currTimeForCd >= 0)
        {
            Mask.fillAmount -= calCD * Time.deltaTime;
            currTimeForCd -= Time.deltaTime;
        }
        else
        {
            TimeBool = true;
        }
    }

    public void Selected()
    {
        if (CanPlace == false)
        {
            return;
        }
        plant = 角色;
        PVZGameManager.Instance.plant = 角色;
    }

    public void 恢复初始值()
    {
        plant = null;
        PVZGameManager.Instance.plant = null;
        TimeBool = false;
        currTimeForCd = CDTime;
        Mask.fillAmount = 1;
    }

   
    protected void PlaceOnly()
    {
        RaycastHit hit;

        if (Input.GetMouseButtonUp(0))
        { 
            if (plant != null)
            {
                if (Physics.Raycast(主摄像机.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    Vector3 clickPos = hit.point;
                    int index = GridManager.instance.GetGridIndexByMouse(hit.point);
                    float distanceToCell = Vector3.Distance(clickPos, GridManager.instance.GridList[index].Position);
                    // The hit must land within 3 units of the chosen cell's position and that cell
                    // must be empty. Otherwise the release is ignored and the card stays picked.
                    if (distanceToCell < 3.0f && !GridManager.instance.GridList[index].HavePlant)
                    {
                        // Random.Range with ints excludes the upper bound, so this picks sound 0
                        // or 1.
                        AudioManager.Instance.PlayEFAudio(GameManager.Instance.AudioConf.放植物[Random.Range(0, 2)]);
                        plantInGrid = Instantiate(plant, GridManager.instance.GridList[index].Position, Quaternion.identity, 角色列表物体.transform);
                        plantInGrid.tag = "红队";
                        // The copy records its cell index and the cell records the copy, so each
                        // side can find the other.
                        plantInGrid.GetComponent<MainController>().GridIndex = index;
                        GridManager.instance.GridList[index].HavePlant = true;
                        GridManager.instance.GridList[index].Plant.Add(plantInGrid);
                        SunManager.instance.sunNum -= plant.GetComponent<MainController>().role.PVZ价格;
                        恢复初始值();
                    }
                }
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (CanPlace == false)
        { 
            return; 
        }
        transform.localScale = new Vector2(1.05f,1.05f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (CanPlace == false) 
        {
            return; 
        }
        transform.localScale = new Vector2(1,1);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(游戏开始 ==true && 游戏结束==false)
        {
            if (CanPlace == false)
            {
                return;
            }
            Selected();
        }
        else if (游戏开始 == false)
        {
            // Before the game starts the card belongs to the pick list. Clicking it takes its name
            // out of SVPlant's choosedList and destroys it, so PlantChooseCardController can add
            // it again.
            SVPlant.GetComponent<SVPlant>().choosedList.Remove(角色.name);
            Destroy(gameObject);
        }
    }

}
