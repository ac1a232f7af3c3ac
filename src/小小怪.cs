/*
 * Drives a summoner that behaves the same in every game mode, since no method checks GameMode. 攻击
 * targets the nearest enemy, faces it, tries 技能1 and moves toward it. 技能1攻击 calls 召唤衍生物 with 衍生物
 * at 衍生物生成点 only while the target is alive.
 */
using System.Linq;
using UnityEngine;

public class 小小怪 : MainController
{
    public GameObject 目标, 衍生物, 衍生物生成点;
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
            护甲(当前护甲, 初始护甲);
        if (当前护甲 <= 0)
            当前护甲 = 0;
        if (当前血量 <= 0)
        {
            当前血量 = 0;
            anim.SetBool("die", true);
            Invoke("死亡", 1);
        }
    }
    public override void 攻击()
    {
        if (敌方数组.Length > 0)
        {
            目标 = 找到最近的敌人(敌方数组);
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
        //技能触发条件
        if (!技能距离判断(目标, 0, 当前攻击范围[0]))
            return;
        // A summon starts only when the cooldown is at 0 or below and no action has run yet this
        // round; the cooldown is then reset.
        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
        {
            anim.SetTrigger("技能1");
            当前攻击间隔[0] = 初始攻击间隔[0];
            本轮是否执行了动作 = true;
        }
    }
    public void 技能1攻击()
    {
        //技能攻击判断，用于动画事件
        if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
        {
            召唤衍生物(衍生物, 衍生物生成点, 20);
        }
    }
}
