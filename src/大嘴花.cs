/*
 * Runs a unit that removes its target in one bite and then stays busy until its cooldown ends. 攻击
 * calls Eat first and then picks a target by mode. In 全战 it takes the nearest non-flying enemy and
 * moves toward it; in PVZ it uses PVZ同行找到最近的敌人 and does not move. 技能1 starts a bite and sets
 * eating, 技能1攻击 performs the bite, and Eat ends the meal once the cooldown has run out.
 */
using System.Linq;
using UnityEngine;

public class 大嘴花 : MainController
{
    public GameObject 目标;
    public bool eating;
    public GameObject 子弹, 子弹生成点;
    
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
                if (当前护甲 <= 0)
                    当前护甲 = 0;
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
        // Eat runs before targeting. A finished meal therefore ends, and uses up the round, before
        // any new bite is tried.
        Eat();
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
                PVZ面向目标(false);
                if (敌方数组.Length > 0)
                {
                    目标 = PVZ同行找到最近的敌人(敌方数组, false);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                     
                        技能1();
                    }
                }
                break;
        }  
    }
    public void 技能1()
    {

        //技能触发条件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (!技能距离判断(目标, 0, 当前攻击范围[0]))
                    return;
                // While eating, or in the round Eat ends the meal, no new bite starts; the cooldown
                // is only waited on by Eat.
                if (eating || 本轮是否执行了动作)
                    return;
                // Trace: a bite sets the cooldown and eating. Later rounds return early while
                // eating is set. When the cooldown reaches 0 or below, Eat clears eating and flags
                // the round. The round after that can bite again.
                anim.SetTrigger("技能1");
                当前攻击间隔[0] = 初始攻击间隔[0];
                eating = true;
                本轮是否执行了动作 = true;
                break;
            case "PVZ":
                if (!技能距离判断(目标, 0, 当前攻击范围[0]))
                    return;
                if (eating || 本轮是否执行了动作)
                    return;
                anim.SetTrigger("技能1");
                当前攻击间隔[0] = 初始攻击间隔[0];
                eating = true;
                本轮是否执行了动作 = true;
                break;
        }

    }
    public void 技能1攻击()
    {
        //技能攻击判断，用于动画事件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    // The attack is passed 0 damage. The target is then removed by calling its own
                    // 死亡 directly, whatever health it has left.
                    单体剧毒攻击(目标, 0, 当前攻击范围[0], 击退力);
                    目标.GetComponent<MainController>().死亡();
                }
                break;
            case "PVZ":
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    单体剧毒攻击(目标, 0, 当前攻击范围[0], 击退力);
                    目标.GetComponent<MainController>().死亡();
                }
                break;
        }
    }
    public void Eat()
    {
        // All three conditions must hold. Before the first bite eating is false, so Eat does
        // nothing.
        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作 && eating)
        {
            anim.SetTrigger("eat");
            eating = false;
            本轮是否执行了动作 = true;
        }
    }
}
