/*
 * Drives a two-skill ranged unit in the 全战 mode. Each 攻击 call picks the nearest enemy, turns
 * toward it, tries 技能2 and then 技能1, and then hands movement to 移动至敌人. The skill methods only
 * start an animation and reset a cooldown; the shots are fired later by 技能1攻击 and 技能2攻击 from their
 * own spawn points. In the PVZ mode every method here does nothing.
 */
using System.Linq;
using UnityEngine;

public class Kid : MainController
{
    public GameObject 目标;
    public GameObject 子弹1, 子弹1生成点;
    public GameObject 子弹2, 子弹2生成点;
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// In 全战, this refreshes health, and armour when is护甲 is set, through the base helpers and
    /// clamps armour at 0. At 0 health it sets the die flag and runs 死亡 one second later through
    /// Invoke.
    /// </summary>
    public override void 护甲与血量()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值(当前血量, 初始血量);
                if (is护甲)
                    护甲(当前护甲, 初始护甲);
                if (当前护甲 <= 0)
                    当前护甲 = 0;
                if (当前血量 <= 0)
                {
                    当前血量 = 0;
                    anim.SetBool("die", true);
                    Invoke("死亡", 1);
                }
                break;
            case "PVZ":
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
                    目标 = 找到最近的敌人(敌方数组);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        面向目标(目标);
                        // 技能2 is tried first. If both cooldowns are at 0 or below and both range
                        // checks pass, 技能2 starts and sets 本轮是否执行了动作, so the 技能1 call that follows
                        // does nothing in this call.
                        技能2();
                        技能1();
                    }
                    // Movement needs only that 目标 still exists, not that it is alive. The range
                    // passed is the smallest entry of 当前攻击范围.
                    if (目标)
                        移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
                }
                break;
            case "PVZ":
                break;
        }

    }
    public void 技能1()
    {//全程放技能
     //技能触发条件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (!技能距离判断(目标, 0, 当前攻击范围[0]))
                    return;
                if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    当前攻击间隔[0] = 初始攻击间隔[0];
                    本轮是否执行了动作 = true;
                }
                break;
            case "PVZ":
                break;
        }
    }
    public void 技能1攻击()
    {
        //技能攻击判断，用于动画事件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // This re-checks the target when the shot is fired, because it may have died or
                // been destroyed since the trigger. 子弹1 uses 当前攻击力[0], and 子弹2 below uses
                // 当前攻击力[1].
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    普通子弹攻击(子弹1, 目标, 当前攻击力[0], 8, 击退力, 子弹1生成点);
                }
                break;
            case "PVZ":
                break;
        }
    }
    public void 技能2()
    {
        //技能触发条件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (!技能距离判断(目标, 1, 当前攻击范围[1]))
                    return;
                if (当前攻击间隔[1] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能2");
                    当前攻击间隔[1] = 初始攻击间隔[1];
                    本轮是否执行了动作 = true;
                }
                break;
            case "PVZ":
                break;
        }
    }
    public void 技能2攻击()
    {
        //技能攻击判断，用于动画事件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    普通子弹攻击(子弹2, 目标, 当前攻击力[1], 8, 击退力, 子弹2生成点);
                }
                break;
            case "PVZ":
                break;
        }
    }
}
