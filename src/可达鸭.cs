/*
 * Skill 1 schedules its own hit. The trigger starts the animation, and Invoke runs 技能1攻击 half a
 * second later. Health and armour are clamped at zero on each check. Zero health starts the die
 * animation and calls 死亡 one second later.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Targets non-flying enemies, faces them, moves towards them and hits them with skill 1.
/// </summary>
public class 可达鸭 : MainController
{
    public GameObject 目标;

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
            目标 = 找到最近非飞行的敌人(敌方数组);

            if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
            {
                面向目标(目标);
                技能1();
            }
            if (目标)
                移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
        }
    }

    public void 技能1()
    {
        if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;

        // Fires only when cooldown slot 0 is at or below zero and no other action has run this
        // call. It then reloads the cooldown from 初始攻击间隔[0].
        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
        {
            anim.SetTrigger("技能1");
            // Invoke finds the method by its name string, so renaming 技能1攻击 breaks the hit without
            // a compile error.
            Invoke("技能1攻击",0.5f);
            当前攻击间隔[0] = 初始攻击间隔[0];
            本轮是否执行了动作 = true;
        }
    }

    public void 技能1攻击()
    {
        // The target may have died or been destroyed during the 0.5 s delay, so it is checked
        // again before damage is dealt.
        if (目标)
        {
            if (目标.GetComponent<MainController>().当前血量 > 0)
            {
                单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
            }
        }
    }
}
