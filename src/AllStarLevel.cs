/*
 * Holds one all-star level's settings as a ScriptableObject asset: level number, name, a 不启用 flag,
 * cost and headcount limits, allowed role names, placement positions and reward lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "AllStarLevel")]
public class AllStarLevel : ScriptableObject
{
    public int level;//可读关卡
    public string levelName;//名称
    public bool 不启用;
    public int MaxPrice;//花费上限
    public int MaxRoleNum;//登场人数限制
    public List<string> RoleNameList;//可上场角色
    public List<Vector3> Pos;//上场位置
    [Header("奖励")]
    public List<string> rewardRole;//奖励文件名，可以是货币、角色
    public List<int> rewardNum;//数量（货币、角色、关卡名）
}
