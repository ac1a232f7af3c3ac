/*
 * At Start, fills the plant pick scroll view with one choose card per role object in
 * playerRoleList that is enabled and whose roleName appears in MenuController's
 * playerconf.RoleList. It also holds choosedList, the names picked so far, which the choose cards
 * and seed cards add to and remove from.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BribevanServices;

public class SVPlant : MonoBehaviour
{
    public Canvas Canvas;
    public GameObject Sv, SvContent;
    public GameObject plantChooseCard;
    public Resources resources;
    public List<GameObject> playerRoleList;
    public List<string> choosedList;
    public int RoleListNum;
    private void Awake()
    {

    }
    void Start()
    {
        GenerateCard();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void GenerateCard()
    {
        RoleListNum = playerRoleList.Count;
        for (int i = 0; i < RoleListNum; i++)
        {
            if (!playerRoleList[i].GetComponent<MainController>().role.不启用)
            {
                
                if (MenuController.Instance.playerconf.RoleList.Contains(playerRoleList[i].GetComponent<MainController>().role.roleName))
                {
                    // The role is put on the template before each copy, so the copy's Awake
                    // already sees it.
                    plantChooseCard.GetComponent<PlantChooseCardController>().role = playerRoleList[i];
                    Instantiate(plantChooseCard, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
                }
            }
        }
    }

    /// <summary>
    /// Sorts a[left..right] in place by ascending 价格, using a[right] as the pivot. i scans first,
    /// so the slot where i and j meet holds a value no smaller than the pivot, and that value is
    /// swapped to the right end. Trace with prices 5, 1, 3: i stops at 5 and j at 1, giving 1, 5, 3
    /// after the swap. They then meet at index 1 and the pivot goes there, giving 1, 3, 5.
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


    /// <summary>
    /// Returns the same array it sorted.
    /// </summary>
    private RoleAbility[] QS(RoleAbility[] a)
    {
        quicksort(a, 0, a.Length - 1);
        return a;
    }
}
