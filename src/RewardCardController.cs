using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
 
/// <summary>
/// A reward card shows coins, a level number, or a character whose picture comes from the role
/// prefab with that name.
/// </summary>
public class RewardCardController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public string rewardRole;
    public int rewardNum;
    public Text nameText;
    public Image img;
    public GameObject StartGame;
    public GameObject[] RolePrefab;
    public GameObject Coin;

    void Awake() {
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so reward fields assigned after the card is spawned still show up.
        初始值();
    }
    void 初始值() {
        RolePrefab = MenuController.Instance.RolePrefab;
        // Only the two literal labels and the props are special. Any other value is treated as a
        // role prefab name.
        if (rewardRole == "金币") {
            nameText.text = "金币" + rewardNum.ToString();
            Coin.SetActive(true);
        }
        else if (rewardRole == "关卡") {
            nameText.text = "关卡" + rewardNum.ToString();
        }
        else if (GameManager.Instance.GameConf.PropList.Contains(rewardRole)) {
            // A prop has no role prefab, so it shows its name only.
            nameText.text = rewardRole;
        }
        else {
            nameText.text = rewardRole;
            // rewardRole must match a RolePrefab name exactly. Otherwise the lookup returns null
            // and the GetComponent call fails.
            img.sprite = RolePrefabList(rewardRole).GetComponent<MainController>().role.roleImg;
        }
    }

    //此选卡片进行选择此卡片为选择
    public void RewardSelected() {
    }
    /// <summary>
    /// Linear search by GameObject name. The first match wins, and null comes back when nothing
    /// matches.
    /// </summary>
    GameObject RolePrefabList(string curRoleName) {
        for (int i = 0; i < RolePrefab.Length; i++) {
            if (RolePrefab[i].name == curRoleName) {
                return RolePrefab[i];
            }
        }
        return null;
    }

    //鼠标进入，鼠标离开，鼠标点击
    public void OnPointerEnter(PointerEventData eventData) {
        transform.localScale = new Vector2(1.05f, 1.05f);
    }
    public void OnPointerExit(PointerEventData eventData) {
        transform.localScale = new Vector2(1, 1);
    }
    public void OnPointerClick(PointerEventData eventData) {
        RewardSelected();
    }
}
