/*
 * Runs a support plant whose single skill heals nearby allies in "全战" and produces a sun object in
 * "PVZ". 攻击 starts 技能1 with no range check, so only the cooldown and the per-round flag control
 * it. The effect itself is applied later in 技能1攻击. Health and armour handling matches the
 * shooters: 死亡 is delayed in "全战" and immediate in "PVZ".
 */
using UnityEngine;
using UnityEngine.UI;

public class 向日葵: MainController
{
    [Header("当前攻击的目标！")]
    public GameObject 目标;
    [Header("技能衍生物预制体！")]
    public GameObject 阳光;
    public GameObject 衍生物生成点;

    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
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
                if (当前护甲 <= 0)
                {
                    当前护甲 = 0;
                }
                if (当前血量 <= 0)
                {
                    当前血量 = 0;
                    anim.SetBool("die", true);
                    Invoke("死亡", 1f);
                }
                break;
            case "PVZ":
                if (当前护甲 <= 0)
                {
                    当前护甲 = 0;
                }
                if (当前血量 <= 0)
                {
                    当前血量 = 0;
                    anim.SetBool("die", true);
                    死亡();
                }
                break;
        }
    }

    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (敌方数组.Length > 0)
                {
                    // The nearest enemy is used only for facing. 技能1 runs whenever the enemy array
                    // is non-empty, even if that enemy has no health left.
                    目标 = 找到最近的敌人(敌方数组);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        面向目标(目标);
                    }
                    技能1();
                }
                break;
            case "PVZ":
                // "PVZ" does not look at enemies at all, so the skill repeats on its cooldown
                // alone.
                技能1();
                break;
        }
    }
    public void 技能1()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    当前攻击间隔[0] = 初始攻击间隔[0];
                    本轮是否执行了动作 = true;
                }
                break;
            case "PVZ":
                if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    当前攻击间隔[0] = 初始攻击间隔[0];
                    本轮是否执行了动作 = true;
                }
                break;
        }
        
    }
    public void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // Heals allies within 当前攻击范围[0] of this object by twice 当前治疗量[0], so a heal value
                // of 15 restores 30.
                恢复周围所有队友血量(gameObject, 友方数组, 当前攻击范围[0], 当前治疗量[0]*2);
                break;
            case "PVZ":
                产生阳光(阳光,衍生物生成点);
                break;
        }
        
    }
}
