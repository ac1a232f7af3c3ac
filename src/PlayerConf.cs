/*
 * Asset holding a player's name, the role and prop name lists, four lists of level numbers split
 * by all-star and PVZ, and a money total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "Conf/PlayerConf", menuName = "Conf/PlayerConf")]
public class PlayerConf : ScriptableObject
{
    public string playerName;
    public List<string> RoleList;
    public List<int> ASLevelList;
    public List<int> PVZLevelList;
    public List<int> ASCompleteLevelList;
    public List<int> PVZCompleteLevelList;
    public int Money;
    public List<string> PropList;
}
