/*
 * Drives a melee unit in the 全战 mode. Each 攻击 call targets the nearest non-flying enemy, faces it,
 * tries 技能1 and then moves toward it. 技能1 only starts the animation and resets the cooldown. The
 * hit lands later in 技能1攻击, through 单体普通攻击 with 当前攻击力[0] and 当前攻击范围[0]. In PVZ these methods do
 * nothing.
 */
using System.Linq;
using UnityEngine;

public class 土匪 : MainController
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
    // 生命护甲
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
                // Health is clamped at 0, the die flag is set, and Invoke runs 死亡 one second later
                // rather than at once.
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
                    目标 = 找到最近非飞行的敌人(敌方数组);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        面向目标(目标);
                        技能1();
                    }
                    if (目标)
                        移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
                }
                break;
            case "PVZ":
                break;
        }

    }
    public void 技能1()
    {
        //全程
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (!技能距离判断(目标, 0, 当前攻击范围[0]))
                    return;
                // The cooldown must be at 0 or below and no other action may have run this round.
                // The cooldown is reset to 初始攻击间隔[0] when the swing starts, not when the hit
                // lands.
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
                // The target may have died or been destroyed between the trigger and this call, so
                // both are checked again before damage is dealt.
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
                }
                break;
            case "PVZ":
                break;
        }
    }
    
}
