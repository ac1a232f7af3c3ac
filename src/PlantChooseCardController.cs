/*
 * Acts as one entry in the plant pick list. It shows the role object's picture, and on click it
 * adds a PVZCardController seed card for that role under the RoleList object. Picks are capped at
 * nine with no duplicates, and each one records the role name in SVPlant's shared choosedList. Its
 * role must be set before Awake, which SVPlant does on the template before Instantiate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlantChooseCardController : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{

    public GameObject role;
    public string roleName;
    public Image Picture;
    //点击选择
    public GameObject StartGame;
    public GameObject RoleList;
    public GameObject plantCard;
    public GameObject SVPlant;

    public int RoleListMaxNum;
    private void Awake()
    {
        RoleListMaxNum = 9;
        StartGame = GameObject.Find("StartGame");
        RoleList = GameObject.Find("RoleList");
        SVPlant = GameObject.Find("SVPlant");

        初始值();
    }

    void Update()
    {
        
    }
    private void 初始值()
    {
        Picture.sprite = role.GetComponent<MainController>().role.roleImg;
    }

    public void PlantSelected()
    {
        // Names already chosen are skipped. PVZCardController removes its own name when clicked
        // before the game, which frees the slot.
        if (SVPlant.GetComponent<SVPlant>().choosedList.Exists(t => t == role.name))
        {
            
        }
        else if(SVPlant.GetComponent<SVPlant>().choosedList.Count < RoleListMaxNum)
        {
            GameObject 植物 = Instantiate(plantCard, RoleList.transform.position, RoleList.transform.rotation, RoleList.transform);
            // 角色 is set after Instantiate, which is still in time because PVZCardController reads
            // it in Start, not Awake.
            植物.GetComponent<PVZCardController>().角色 = role;
            SVPlant.GetComponent<SVPlant>().choosedList.Add(role.name);
        }

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = new Vector2(1.05f, 1.05f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = new Vector2(1, 1);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        PlantSelected();
    }

}
