/*
 * At Start, fills the zombie scroll view with one ZombieChooseCardController card per enabled role
 * object in the current level's RoleList. The role is set on the template before each copy, so the
 * copy's Awake can read its picture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BribevanServices;

public class SVZombie : MonoBehaviour
{
    public Canvas Canvas;
    public GameObject Sv, SvContent;
    public GameObject Card;
    public Resources resources;
    public List<GameObject> RoleList;

    public int RoleListNum;
    private void Awake()
    {

    }
    void Start()
    {
        RoleList = PVZGameManager.Instance.level.RoleList;
        GenerateCard();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void GenerateCard()
    {
        RoleListNum = RoleList.Count;
        for (int i = 0; i < RoleListNum; i++)
        {
            if (!RoleList[i].GetComponent<MainController>().role.不启用)
            {
                    Card.GetComponent<ZombieChooseCardController>().role = RoleList[i];
                    Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
            }
        }
    }
}
