/*
 * Controls an enemy that walks, bites its target and loses parts in stages as health falls. 护甲与血量
 * compares 当前血量 with fixed fractions of 初始血量 and sets the hurt1 to hurt4 triggers. It drops 帽子 at
 * half health, 手 at 30 percent and 头 at death, each guarded by its own drop flag. 攻击 picks the
 * target and calls 技能1, which starts the bite when the target is in range and the cooldown is
 * ready. 技能1攻击 applies the bite damage.
 */
using UnityEngine;
using UnityEngine.Animations;

public class 路障僵尸 : MainController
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
    /// Stat updates through 生命值 and 护甲 happen only in "全战". The thresholds below apply in both
    /// modes.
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
        // The checks are independent, so low health sets every trigger it passes in one call. With
        // 初始血量 100 and 当前血量 25, hurt1 through hurt4 all fire, and both 帽子 and 手 drop.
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
        // The 帽子 check repeats here, but drop帽子 still keeps it to one spawn.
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
        // At zero, the earlier branches have already run in this same call, so 头 is the new drop
        // here. Death waits one second through Invoke in both modes.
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
                    // Flying enemies are skipped. A target at zero health is still moved toward
                    // but not bitten.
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
                // Called every "PVZ" round with the current 目标, even when no enemy was found.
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
        // Shared by both modes, since the switch above has no case bodies. The bite starts only
        // when the target is in range, the cooldown is at zero or below and the round flag is
        // clear; it then reloads 当前攻击间隔[0].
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
                    // Integer Random.Range excludes 2, so one of the first two eating sounds
                    // plays.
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
