/*
 * Asset describing one PVZ level: start and gap timings, per-wave intervals, the role prefabs that
 * may appear, a normal list and five wave lists of Vector3 entries, and reward lists.
 * SVPVZLevelChoose loads every such asset, sorts them by level and skips any whose 不启用 is true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[CreateAssetMenu(menuName = "PVZLevel")]
public class PVZLevel : ScriptableObject
{
    public int level;//可读关卡
    public string levelName;//名称
    public bool 不启用;
    public float startTime;//开始时间
    public float gapTime;//固定间隔
    public List<float> waveTime;//波数之间间隔
    public List<GameObject> RoleList;//可上场角色
    [Header("普通波")]
    public List<Vector3> normal1;//普通波
    [Header("第1波")]
    public List<Vector3> wave1;//第1波
    [Header("第2波")]
    public List<Vector3> wave2;//第2波
    [Header("第3波")]
    public List<Vector3> wave3;//第3波
    [Header("第4波")]
    public List<Vector3> wave4;//第4波
    [Header("第5波")]
    public List<Vector3> wave5;//第5波
    [Header("奖励")]
    public List<string> rewardRole;//奖励文件名，可以是货币、角色
    public List<int> rewardNum;//数量（货币、角色、关卡名）
}
