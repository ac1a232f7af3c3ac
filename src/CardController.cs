/*
 * Shows one role as a selectable card. At wake it fills in the price, picture and rank badge from
 * its RoleAbility. A click writes that role's name and price into the AllStarGameManager, and
 * every frame the card turns green while the manager's selected name matches its own role. Because
 * 初始值 runs in Awake, role must already be set when the card is created, which ScrollView does by
 * assigning it on the template before Instantiate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CardController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{

    public RoleAbility role;
    public string roleName;
    public Text Price;
    public Image Picture;
    //点击选择
    public GameObject StartGame;
    public GameObject 等级;
    public Sprite[] RankImage;
    public GameObject allStarGameManager;
    private void Awake()
    {
        StartGame = GameObject.Find("StartGame");
        allStarGameManager = GameObject.Find("AllStarGameManager");

        初始值();
    }

    private void Update()
    {
        

        // The match is by name, so two cards whose roles share a roleName light up together.
        if(AllStarGameManager.Instance.选中角色名称 == role.roleName)
        {
            GetComponent<Image>().color = Color.green;
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
        
    }
    private void 初始值()
    {
        RankImage = Resources.LoadAll<Sprite>("Card");
        Price.text = role.价格.ToString();
        Picture.sprite = role.roleImg;

        // A role ranked "无等级" gets no badge. Otherwise the badge uses the Card sprite whose name
        // equals the rank text, and it keeps its current sprite if no name matches.
        if (role.等级.ToString() != "无等级")
        {
            for (int i = 0; i < RankImage.Length; i++)
            {
                if (RankImage[i].name == role.等级.ToString())
                {
                    等级.GetComponent<Image>().sprite = RankImage[i];
                }
            }
        }
        else
        {
            等级.SetActive(false);
        }
    }
    public void Selected()
    {
        roleName = role.roleName;
        allStarGameManager.GetComponent<AllStarGameManager>().选中角色名称 = role.roleName;
        allStarGameManager.GetComponent<AllStarGameManager>().当前价格 = role.价格;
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
        Selected();
    }

}
