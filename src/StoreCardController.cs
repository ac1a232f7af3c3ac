/*
 * Drives one store card. In Awake it finds the scene's InfoPicture and InfoText objects and,
 * depending on isProp, fills in price and image from either its RoleAbility or its StoreConf, then
 * sets its look and canBuy. An owned item shows the bought marker, an item missing a prerequisite
 * is greyed out behind the lock mask, and any other item is buyable. A click copies the card's
 * name, price, prop flag and canBuy into SVStore.Instance and fills the shared info panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class StoreCardController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public RoleAbility roleAbility;
    public StoreConf storeConf;
    public bool isProp;
    public Text Price;
    public Image Picture;
    public GameObject StartGame;

    public Text infoText;
    public Image infoPicture;

    public GameObject bought;
    public GameObject cantBuyMask;

    public bool canBuy;

    void Awake() {
        canBuy = false;
        // GameObject.Find returns only active objects, so both info objects must be active when
        // the card awakes.
        infoPicture = GameObject.Find("InfoPicture").GetComponent<Image>();
        infoText = GameObject.Find("InfoText").GetComponent<Text>();
        if (isProp == false) {
            初始值();
        }
        else {
            初始值2();
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    void 初始值() {
        Price.text = roleAbility.storePrice.ToString();
        Picture.sprite = roleAbility.roleImg;
        //判断自己是否已经拥有，是就不能进行购买
        if (MenuController.Instance.playerconf.PropList.Contains(roleAbility.roleName) || MenuController.Instance.playerconf.RoleList.Contains(roleAbility.roleName)) {
            // This branch is reached when roleName is in either the prop list or the role list. It
            // shows the bought marker and leaves canBuy false, so OpenStoreBuy will not open for
            // this card.
            GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(true);
            canBuy = false;
        }
        //如果不是，判断是否满足购买条件
        else {
            //如果限制多于0个
            if (roleAbility.storeNeedFirst.Count > 0) {
                // Every prerequisite must appear in RoleList or PropList, and the first missing
                // one greys the card and returns. Example: if the role needs A and B and only A is
                // owned, i = 0 passes and i = 1 fails, so canBuy stays false.
                for (int i = 0; i < roleAbility.storeNeedFirst.Count; i++) {
                    if (!MenuController.Instance.playerconf.RoleList.Contains(roleAbility.storeNeedFirst[i]) && !MenuController.Instance.playerconf.PropList.Contains(roleAbility.storeNeedFirst[i])) {
                        GetComponent<Image>().color = Color.gray;
                        cantBuyMask.SetActive(true);
                        bought.SetActive(false);
                        canBuy = false;
                        return;
                    }
                }
            }
            GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(false);
            canBuy = true;
        }
    }
    void 初始值2() {
        Price.text = storeConf.price.ToString();
        Picture.sprite = storeConf.confImg;
        //判断自己是否已经拥有，是就不能进行购买
        if (MenuController.Instance.playerconf.PropList.Contains(storeConf.confName)) {
            // A prop's ownership is judged by PropList only, unlike a role card, which also checks
            // RoleList.
            GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(true);
            canBuy = false;
        }
        //如果不是，判断是否满足购买条件
        else {
            //如果限制多于0个
            if(storeConf.needFirst.Count > 0) {
                for (int i = 0; i < storeConf.needFirst.Count; i++) {
                    if (!MenuController.Instance.playerconf.RoleList.Contains(storeConf.needFirst[i]) && !MenuController.Instance.playerconf.PropList.Contains(storeConf.needFirst[i])) {
                        GetComponent<Image>().color = Color.gray;
                        cantBuyMask.SetActive(true);
                        bought.SetActive(false);
                        canBuy = false;
                        return;
                    }
                }
            }
            GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(false);
            canBuy = true;
        }
    }
    //此选卡片进行选择此卡片为选择
    public void StoreSelected() {
        // SVStore reads only these fields when buying, so a later click on another card replaces
        // the whole selection.
        SVStore.Instance.canBuy = canBuy;
        SVStore.Instance.storeName = roleAbility.roleName;
        SVStore.Instance.storePrice = roleAbility.storePrice;
        SVStore.Instance.isProp = false;
        // The info panel is shared by all cards, so each click overwrites its picture and its
        // text, which is the name followed by the description.
        infoPicture.gameObject.SetActive(true);
        infoPicture.color = Color.white;
        infoPicture.sprite = roleAbility.roleImg;
        //其他属性
        infoText.text = "商品名称:" + roleAbility.roleName + "\n\n" + roleAbility.storeDescribe;
    }
    public void StoreSelected1() {
        SVStore.Instance.canBuy = canBuy;
        SVStore.Instance.storeName = storeConf.confName;
        SVStore.Instance.storePrice = storeConf.price;
        SVStore.Instance.isProp = true;
        infoPicture.gameObject.SetActive(true);
        infoPicture.color = Color.white;
        infoPicture.sprite = storeConf.confImg;
        //其他属性
        infoText.text = "商品名称:" + storeConf.confName + "\n\n" + storeConf.confDescribe;
    }

    //鼠标进入，鼠标离开，鼠标点击
    public void OnPointerEnter(PointerEventData eventData) {
        // Hovering enlarges the card by 5 percent, and leaving restores a scale of 1.
        transform.localScale = new Vector2(1.05f, 1.05f);
    }
    public void OnPointerExit(PointerEventData eventData) {
        transform.localScale = new Vector2(1, 1);
    }
    public void OnPointerClick(PointerEventData eventData) {
        // isProp picks the selection method that matches the asset Awake used, either roleAbility
        // or storeConf.
        if (isProp == false) {
            StoreSelected();
        }
        else {
            StoreSelected1();
        }
    }
}
