/*
 * Builds the PVZ level selection list when the object awakes. It loads every PVZLevel asset under
 * Resources/Level/PVZLevel, sorts them in place by their level number with a recursive quicksort,
 * and spawns one card under SvContent for each level whose 不启用 is false. Each card gets its level
 * by having that level written onto the Card template just before the template is cloned.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using PixelCrushers.DialogueSystem;

public class SVPVZLevelChoose : MonoBehaviour
{
    public Canvas Canvas;
    public GameObject Sv;
    public GameObject SvContent;
    public GameObject Card;
    public int Num;
    public Resources resources;
    public PVZLevel[] levelList;

    void Awake() {
        GenerateCard();
    }

    // Update is called once per frame
    void Update() {
    }

    void GenerateCard() {
        //读取Level/PVZLevel文件夹下的所有SO文件
        levelList = Resources.LoadAll<PVZLevel>("Level/PVZLevel");
        levelList = QSPVZ(levelList);
        Num = levelList.Length;
        //循环关卡卡
        for (int i = 0; i < Num; i++) {
            if(levelList[i].不启用 == false) {
                // The level is written on the template first because Instantiate copies the
                // template's fields, so the new clone starts with this level.
                Card.GetComponent<PVZLevelChooseCardController>().level = levelList[i];
                Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
            }
        }
    }
    void quicksortAS(AllStarLevel[] a, int left, int right)
    {
        int i, j, x;
        AllStarLevel tem;
        i = left;
        j = right;
        if (left >= right)
        {
            return;
        }

        AllStarLevel pivot = a[right];
        x = a[right].level;
        do
        {
            while ((a[i].level <= x) && (i < j))
                i++;
            while ((a[j].level >= x) && (i < j))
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
        quicksortAS(a, left, i - 1);
        quicksortAS(a, i + 1, right);
    }
    /// <summary>
    /// Sorts a[left..right] in place, ascending by level, with a[right] as the pivot. Example with
    /// levels 3,1,2: the pivot is 2, so 3 and 1 swap to give 1,3,2. The two scans then meet at
    /// index 1, 3 moves to the end and the pivot lands at index 1, which gives 1,2,3.
    /// </summary>
    void quicksortPVZ(PVZLevel[] a, int left, int right)
    {
        int i, j, x;
        PVZLevel tem;
        i = left;
        j = right;
        if (left >= right)
        {
            return;
        }

        PVZLevel pivot = a[right];
        x = a[right].level;
        do
        {
            while ((a[i].level <= x) && (i < j))
                i++;
            while ((a[j].level >= x) && (i < j))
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
        quicksortPVZ(a, left, i - 1);
        quicksortPVZ(a, i + 1, right);
    }
    AllStarLevel[] QSAS(AllStarLevel[] a)
    {
        quicksortAS(a, 0, a.Length - 1);
        return a;
    }
    PVZLevel[] QSPVZ(PVZLevel[] a)
    {
        // An empty array gives right = -1, and the left >= right check returns on that at once.
        quicksortPVZ(a, 0, a.Length - 1);
        return a;
    }
}
