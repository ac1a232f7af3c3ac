/*
 * Controls a basic enemy that walks, bites the nearest target and sheds body parts as it loses
 * health. 攻击 chooses a target and calls 技能1. 技能1 starts the bite animation when the target is in
 * range and the cooldown is ready. 技能1攻击 then deals single-target damage and plays an eating
 * sound. 护甲与血量 drops the hand below half health and the head on death. The drop flags limit each
 * part to one spawn per instance.
 */
using UnityEngine;


public class 普通僵尸 : MainController
{
    [Header("当前攻击的目标！")]
    public GameObject 目标;
    [Header("当前目标是否死亡影响该对象的再次生成！")]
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
    /// Only "全战" updates health and armour through 生命值 and 护甲. The clamping, hurt animation and
    /// drops below run in every mode, and death always uses the one-second Invoke.
    /// </summary>
    public override void 护甲与血量()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                生命值(当前血量, 初始血量);
                if(is护甲==true)
                {
                    护甲(当前护甲, 初始护甲);
                }
                break;
            case "PVZ":
                break;
        }
        if (当前护甲<=0)
        {
            当前护甲 = 0;
        }
        // With 初始血量 200, this branch runs at 100 or lower. The hurt trigger is set on every call
        // in that range, while drop手 limits the hand to a single drop.
        if (当前血量 <= 0.5 * 初始血量)
        {
            anim.SetTrigger("hurt");
            if (!drop手)
            {
                Drop(手, 手生成点);
                drop手 = true;
            }
        }
        if (当前血量 <= 0)
        {
            当前血量 = 0;
            anim.SetBool("die", true);
            // Health at zero also passes the half-health check above in the same call, so by this
            // point the hand has normally dropped and this guard skips it.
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
                // Movement is called every "PVZ" round, whether or not a target was found or the
                // bite started, and it receives 目标 as it currently stands.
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
        // The mode switch above has empty cases, so both modes share this logic. The range result
        // is kept in 是否可以攻击.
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
                    // Integer Random.Range excludes its upper bound, so this picks eating sound 0
                    // or 1.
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
