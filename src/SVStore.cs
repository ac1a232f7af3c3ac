/*
 * Runs the store screen. Awake registers the static instance, resets canBuy, builds the cards and
 * sets Time.timeScale back to 1. Clicked cards push their name, price, prop flag and canBuy into
 * this instance. OpenStoreBuy then shows the confirm panel, and StoreBuy spends money and records
 * the item through MenuController. Role cards come first, sorted by storePrice, followed by prop
 * cards sorted by price. CloseUIRefresh reloads the scene so that every card recomputes its bought
 * and locked state.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using PixelCrushers.DialogueSystem;

public class SVStore : MonoBehaviour
{
    public static SVStore Instance;
    public bool isProp;

    public string storeName;
    public int storePrice;
    public bool canBuy;

    public GameObject storeBuy;
    public Text confPriceText;

    public GameObject storeBuyEnd;
    public Text storeBuyEndText;

    public RoleAbility[] roleAbilityList;
    public StoreConf[] storeConfList;

    public GameObject Card;
    public GameObject SvContent;

    void Awake()
    {
        Instance = this;
        canBuy = false;
        GenerateCard();
        Time.timeScale = 1.0f;
    }

    public void OpenStoreBuy() {
        // This needs the selection written by StoreCardController: a name, plus a canBuy that the
        // card sets true only when the item is unowned and all of its prerequisites are owned.
        if (storeName != "" && canBuy) {
            storeBuy.SetActive(true);
            confPriceText.text = storePrice.ToString();
        }
    }

    public void CloseUI(GameObject curUI) {
        curUI.SetActive(false);
    }

    public void CloseUIRefresh(GameObject curUI) {
        curUI.SetActive(false);
        // After the pool is cleared, reloading the active scene runs Awake again. GenerateCard
        // then rebuilds every card, and each card re-reads the player's lists, so a new purchase
        // shows as bought.
        PoolManager.Instance.Clear();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void StoreBuy() {
        if (storeName != "" && canBuy) {
            storeBuy.SetActive(false);
            // Example: with 500 money and a price of 300, 200 is saved and the item is added. With
            // 200 money the purchase fails. An exact match passes, because the test is >=.
            if(MenuController.Instance.playerconf.Money >= storePrice) {
                MenuController.Instance.SavePlayerMoney(MenuController.Instance.playerconf.Money - storePrice);
                // isProp comes from the last clicked card and decides whether the name goes to the
                // prop list or to the role list.
                if (isProp) {
                    MenuController.Instance.AddSaveProp(storeName);
                }
                else {
                    MenuController.Instance.AddSavePlayerRole(storeName);
                }
                storeBuyEnd.SetActive(true);
                storeBuyEndText.text = "购买成功";
            }
            else {
                storeBuyEnd.SetActive(true);
                storeBuyEndText.text = "购买失败";
            }
        }
        else {
            storeBuyEnd.SetActive(true);
            storeBuyEndText.text = "购买失败";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void GenerateCard() {
        //读取RoleAbility文件夹下的所有SO文件
        roleAbilityList = Resources.LoadAll<RoleAbility>("RoleAbility");
        roleAbilityList = QSRole(roleAbilityList);
        int Num = roleAbilityList.Length;
        //循环角色卡
        for (int i = 0; i < Num; i++) {
            // Roles not marked isStore are still loaded and sorted, but they get no card.
            if(roleAbilityList[i].不启用 == false && roleAbilityList[i].isStore == true) {
                // The template's fields are written before each Instantiate. The clone's Awake
                // runs inside Instantiate and already sees roleAbility and isProp.
                Card.GetComponent<StoreCardController>().roleAbility = roleAbilityList[i];
                Card.GetComponent<StoreCardController>().isProp = false;
                Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
            }
        }

        // Prop cards are added after all role cards, so they follow them in SvContent.
        storeConfList = Resources.LoadAll<StoreConf>("StoreConf");
        storeConfList = QSStore(storeConfList);
        int Num1 = storeConfList.Length;
        //循环道具卡
        for (int i = 0; i < Num1; i++) {
            if (storeConfList[i].不启用 == false) {
                Card.GetComponent<StoreCardController>().storeConf = storeConfList[i];
                Card.GetComponent<StoreCardController>().isProp = true;
                Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
            }
        }
    }
    /// <summary>
    /// Sorts in place, ascending by storePrice, with a[right] as the pivot; items with equal prices
    /// can end up in any order. quicksortStore follows the same scheme, keyed on price.
    /// </summary>
    void quicksortRole(RoleAbility[] a, int left, int right)
    {
        int i, j, x;
        RoleAbility tem;
        i = left;
        j = right;
        if (left >= right)
        {
            return;
        }

        RoleAbility pivot = a[right];
        x = a[right].storePrice;
        do
        {
            while ((a[i].storePrice <= x) && (i < j))
                i++;
            while ((a[j].storePrice >= x) && (i < j))
                j--;
            if (i < j)
            {
                tem = a[i];
                a[i] = a[j];
                a[j] = tem;
            }
        } while (i != j);
        //基准数归位  
        a[right] = a[i];
        a[i] = pivot;
        quicksortRole(a, left, i - 1);
        quicksortRole(a, i + 1, right);
    }
    RoleAbility[] QSRole(RoleAbility[] a)
    {
        quicksortRole(a, 0, a.Length - 1);
        return a;
    }
    void quicksortStore(StoreConf[] a, int left, int right)
    {
        int i, j, x;
        StoreConf tem;
        i = left;
        j = right;
        if (left >= right)
        {
            return;
        }

        StoreConf pivot = a[right];
        x = a[right].price;
        do
        {
            while ((a[i].price <= x) && (i < j))
                i++;
            while ((a[j].price >= x) && (i < j))
                j--;
            if (i < j)
            {
                tem = a[i];
                a[i] = a[j];
                a[j] = tem;
            }
        } while (i != j);
        //基准数归位  
        a[right] = a[i];
        a[i] = pivot;
        quicksortStore(a, left, i - 1);
        quicksortStore(a, i + 1, right);
    }
    StoreConf[] QSStore(StoreConf[] a)
    {
        quicksortStore(a, 0, a.Length - 1);
        return a;
    }
}
