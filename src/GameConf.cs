/*
 * Asset holding the list of prop names; RewardCardController checks reward names against it to
 * treat them as props.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "Conf/GameConf", menuName = "Conf/GameConf")]
public class GameConf : ScriptableObject
{
    [Header("道具")]
    [Tooltip("道具列表")]
    public List<string> PropList;
}
