/*
 * A ranged unit whose combat methods all switch on MenuController.Instance.GameMode. Only 全战 does
 * anything; PVZ and any other mode string skip the logic. In 全战 it targets the nearest non-flying
 * enemy, faces it, tries skill 1, then moves. Its bullet's damage is a random roll rather than its
 * attack stat.
 */
using UnityEngine;
using UnityEngine.AI;

public class 骰子法师 : MainController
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
        switch(MenuController.Instance.GameMode) 
        {
            case "全战":
                生命值(当前血量,初始血量);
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
                break;
            // In PVZ this method changes nothing, so health and armour are never clamped and zero
            // health never sets the die flag here.
            case "PVZ":
                break;
        }
    }

    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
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
                break;
            case "PVZ":
                break;
        }
    }

    public void 技能1()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // This return exits the whole method, not just the switch, so an out-of-range
                // target leaves the cooldown untouched.
                if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;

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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    // The int overload of Random.Range excludes its upper bound, so damage is a
                    // whole number from 1 to 6 and 当前攻击力 plays no part.
                    普通子弹攻击(子弹, 目标, Random.Range(1, 7), 8f, 0, 子弹生成点);
                }
                break;
            case "PVZ":
                break;
        }
    }
}
