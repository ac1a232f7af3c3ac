/*
 * A ranged unit with a self-heal. Each 攻击 call tries skill 2 before skill 1. Both skills set and
 * check 本轮是否执行了动作, so at most one of them starts per call. Skill 1 also needs a clear straight
 * line to the target, and its hit fires a bullet from 子弹生成点. Skill 2 has no range check, and its
 * effect restores the unit's own health.
 */
using UnityEngine;
using UnityEngine.AI;

public class 妙蛙粽子 : MainController
{
    public GameObject 目标;
    public GameObject 子弹;
    public GameObject 子弹生成点;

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
        生命值(当前血量, 初始血量);
        if (is护甲)
        {
            护甲(当前护甲, 初始护甲);
        }
        if (当前护甲 <= 0)
            当前护甲 = 0;
        if (当前血量 <= 0)
        {
            当前血量 = 0;
            anim.SetBool("die", true);
            Invoke("死亡", 1f);
        }
    }

    public override void 攻击()
    {
        if (敌方数组.Length != 0)
        {
            目标 = 找到最近的敌人(敌方数组);

            if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
            {
                面向目标(目标);
                // Skill 2 is tried first, so when both cooldowns are ready the heal wins and skill
                // 1 waits for a later call.
                技能2();
                if(!直线上是否有障碍)
                    技能1();
            }
            if (目标)
                移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
        }
    }

    public void 技能1()
    {
        if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;

        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
        {
            anim.SetTrigger("技能1");
            当前攻击间隔[0] = 初始攻击间隔[0];
            本轮是否执行了动作 = true;
        }
    }

    public void 技能1攻击()
    {
        if(目标)
        {
            if (目标.GetComponent<MainController>().当前血量 > 0)
                普通子弹攻击(子弹, 目标, 当前攻击力[0], 20, 0f, 子弹生成点);
        }
    }

    public void 技能2()
    {
        // Uses cooldown slot 1, which is separate from skill 1's slot 0. There is no distance
        // check here.
        if (当前攻击间隔[1] <= 0 && !本轮是否执行了动作)
        {
            anim.SetTrigger("技能2");
            当前攻击间隔[1] = 初始攻击间隔[1];
            本轮是否执行了动作 = true;
        }
    }

    public void 技能2攻击()
    {
        if (目标)
        {
            // The heal of 当前治疗量[0] only happens while the current target is alive. If the target
            // is gone, a triggered skill 2 restores nothing.
            if (目标.GetComponent<MainController>().当前血量 > 0)
                恢复自身血量(当前治疗量[0]);
        }
    }
}
