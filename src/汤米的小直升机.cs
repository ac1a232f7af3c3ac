/*
 * Same combat cycle as the other units, but each of its four combat methods first switches on
 * MenuController.Instance.GameMode. Only 全战 runs any logic. PVZ, and any other mode string, does
 * nothing. In 全战 the unit targets the nearest non-flying enemy. It checks range itself in the XZ
 * plane instead of through 技能距离判断, and its hit fires an exploding bullet that can splash other
 * enemies in 敌方数组.
 */
using UnityEngine;
using UnityEngine.AI;

public class 汤米的小直升机 : MainController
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
        switch (MenuController.Instance.GameMode)
        {
            // Only in this mode are health and armour updated and clamped, and only here can the
            // death sequence start.
            case "全战":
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
                break;
            // In PVZ mode this method leaves health and armour untouched, so zero health never
            // sets the die flag through here.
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
                // Distance ignores height. A target at (3, 5, 4) seen from a unit at the origin
                // measures √(9+16) = 5, and with a range of 5 the strict < keeps the skill from
                // firing. 目标 is not null-checked here; 攻击 only calls this after finding a live
                // target.
                if (Vector2.Distance(new Vector2(目标.transform.position.x, 目标.transform.position.z), new Vector2(transform.position.x, transform.position.z)) < 当前攻击范围[0] && 当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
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
                    // The explosion uses 子弹爆炸范围1 and all of 敌方数组, so enemies near the target can
                    // also be hit.
                    爆炸子弹攻击(子弹, 目标, 当前攻击力[0], 8f, 击退力, 子弹生成点, 子弹爆炸范围1, 敌方数组);
                }
                break;
            case "PVZ":
                break;
        }
    }
}
