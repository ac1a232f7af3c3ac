/*
 * Builds the role card list in Awake. It loads every RoleAbility asset under
 * Resources/RoleAbility, sorts them by ascending 价格, and adds a CardController card for each
 * enabled role. Outside "Level" mode every enabled role is listed; in "Level" mode only roles in
 * MenuController's playerconf.RoleList are. Because this runs in Awake,
 * AllStarGameManager.Instance and MenuController.Instance must already be set.
 */
using UnityEngine;
using UnityEngine.UI;
using BribevanServices;

public class ScrollView : MonoBehaviour
{
    public Canvas Canvas;
    public GameObject Sv, SvContent;
    public GameObject Card;
    public int Num;
    public Resources resources;

    public RoleAbility[] role;
    public GameObject[] Prefabs;
    private void Awake()
    {
        GenerateCard();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void GenerateCard()
    {
        role = Resources.LoadAll<RoleAbility>("RoleAbility");
        role = QS(role);
        Num = role.Length;
        for (int i = 0; i < Num; i++)
        {
            if(!role[i].不启用)
            {
                if (AllStarGameManager.Instance.ASGameMode != "Level" || MenuController.Instance.playerconf.RoleList.Contains(role[i].roleName))
                {
                    // The role is assigned to the template before Instantiate because
                    // CardController reads it in its own Awake.
                    Card.GetComponent<CardController>().role = role[i];
                    Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same pivot-on-a[right], left-scan-first partition as SVPlant's quicksort, so roles
    /// with equal prices may end up in any order.
    /// </summary>
    private void quicksort(RoleAbility[] a, int left, int right)
    {
        if (left < right)
        {
            int i = left;
            int j = right;
            RoleAbility temp = a[right];
            int value = a[right].价格;
            while (i != j)
            {
                while (a[i].价格 <= value && i < j)
                    i++;
                while (a[j].价格 >= value && i < j)
                    j--;
                if (i < j)
                {
                    RoleAbility change = a[i];
                    a[i] = a[j];
                    a[j] = change;
                }
            }
            //交换基准值  
            a[right] = a[i];
            a[i] = temp;
            //递归左边
            quicksort(a, left, i - 1);
            //递归右边
            quicksort(a, i + 1, right);

        }
    }


    private RoleAbility[] QS(RoleAbility[] a)
    {
        quicksort(a, 0, a.Length - 1);
        return a;
    }
}
