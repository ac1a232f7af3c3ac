/*
 * Drives an enemy that walks toward and bites its target while losing 帽子, 手 and 头 in stages as
 * damage accumulates. 护甲与血量 checks health against 90, 70, 50 and 30 percent of 初始血量 and fires the
 * matching hurt trigger for each threshold crossed. Parts are spawned through Drop, once each,
 * tracked by the drop flags. Targeting, the range-and-cooldown gate in 技能1, and the bite in 技能1攻击
 * all share 目标 and the round flag 本轮是否执行了动作.
 */
using UnityEngine;
using UnityEngine.Animations;

public class 铁桶僵尸 : MainController
{
    [Header("当前攻击的目标！")]
    public GameObject 目标;
    [Header("当前目标是否死亡影响该对象的再次生成！")]
    bool drop帽子;
    [Header("帽子预制体！")]
    public GameObject 帽子;
    [Header("帽子预制体生成点！")]
    public GameObject 帽子生成点;
    bool drop头;
    [Header("头预制体！")]
    public GameObject 头;
    [Header("头预制体生成点！")]
    public GameObject 头生成点;
    bool drop手;
    [Header("手预制体！")]
    public GameObject 手;
    [Header("手预制体生成点！")]
    public GameObject 手生成点;
    bool 是否可以攻击;

    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// "全战" refreshes health and armour through 生命值 and 护甲 first. "PVZ" skips that, and the rest of
    /// the method runs for both.
    /// </summary>
    public override void 护甲与血量()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值(当前血量, 初始血量);
                if (is护甲 == true)
                {
                    护甲(当前护甲, 初始护甲);
                }
                break;
            case "PVZ":
                break;
        }
        if (当前护甲 <= 0)
        {
            当前护甲 = 0;
        }
        // Each threshold is tested separately, so one call can set several triggers. With 初始血量 200
        // and 当前血量 90, hurt1, hurt2 and hurt3 fire and 帽子 drops, but 手 stays until health reaches
        // 60.
        if (当前血量 <= 0.9 * 初始血量)
        {
            anim.SetTrigger("hurt1");
        }
        if (当前血量 <= 0.7 * 初始血量)
        {
            anim.SetTrigger("hurt2");
        }
        if (当前血量 <= 0.5 * 初始血量)
        {
            anim.SetTrigger("hurt3");
            if (!drop帽子)
            {
                Drop(帽子, 帽子生成点);
                drop帽子 = true;
            }
        }
        // 帽子 is checked again here, but drop帽子 prevents a second spawn.
        if (当前血量 <= 0.3 * 初始血量)
        {
            anim.SetTrigger("hurt4");
            if (!drop帽子)
            {
                Drop(帽子, 帽子生成点);
                drop帽子 = true;
            }
            if (!drop手)
            {
                Drop(手, 手生成点);
                drop手 = true;
            }
        }
        // At zero, every earlier branch has already passed in the same call, so only 头 is new
        // here. 死亡 follows one second later via Invoke in either mode.
        if (当前血量 <= 0)
        {
            当前血量 = 0;
            anim.SetBool("die", true);
            if (!drop帽子)
            {
                Drop(帽子, 帽子生成点);
                drop帽子 = true;
            }
            if (!drop手)
            {
                Drop(手, 手生成点);
                drop手 = true;
            }
            if (!drop头)
            {
                Drop(头, 头生成点);
                drop头 = true;
            }
            Invoke("死亡", 1f);
        }
    }

    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (敌方数组.Length > 0)
                {
                    // Only non-flying enemies are chosen. The bite is skipped for a target with no
                    // health, but movement toward it continues.
                    目标 = 找到最近非飞行的敌人(敌方数组);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        面向目标(目标);
                        技能1();
                    }
                    if (目标)
                    {
                        移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
            case "PVZ":
                PVZ面向目标(true);
                if (敌方数组.Length > 0)
                {
                    目标 = PVZ同行找到最近的敌人(敌方数组, true);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        技能1();
                    }
                }
                // Runs every "PVZ" round, using whatever 目标 holds, even when the enemy array is
                // empty.
                僵尸普通移动(本轮是否执行了动作, 目标, Mathf.Min(当前攻击范围), 当前移动速度, true);
                break;
        }
    }


    public void 技能1()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                break;
            case "PVZ":
                break;
        }
        // Both mode cases above are empty, so this gate applies to both. Out of range returns at
        // once; otherwise the bite waits for 当前攻击间隔[0] to reach zero or below and for the round
        // flag to be clear.
        是否可以攻击 = 技能距离判断(目标, 0, 当前攻击范围[0]);
        if (!是否可以攻击) return;
        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
        {
            anim.SetTrigger("技能1");
            当前攻击间隔[0] = 初始攻击间隔[0];
            本轮是否执行了动作 = true;
        }
    }
    public void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0],击退力);
                    // Random.Range(0, 2) on integers yields 0 or 1, choosing between the first two
                    // eating sounds.
                    PlayAudio(GameManager.Instance.AudioConf.僵尸吃[Random.Range(0, 2)]);
                }
                break;
            case "PVZ":
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0],击退力);
                    PlayAudio(GameManager.Instance.AudioConf.僵尸吃[UnityEngine.Random.Range(0, 2)]);
                }
                break;
        }
    }
}
