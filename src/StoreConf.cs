/*
 * Asset describing one store prop: name, image, price, description and prerequisite names. SVStore
 * sorts these by price and skips any whose 不启用 is true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "Conf/StoreConf", menuName = "Conf/StoreConf")]
public class StoreConf : ScriptableObject
{
    public bool 不启用;
    public int confNum;
    public string confName;
    public Sprite confImg;
    public int price;
    public string confDescribe;
    public List<string> needFirst;
}
