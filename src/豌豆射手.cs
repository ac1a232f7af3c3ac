/*
 * Controls a pea shooter. In 全战 it targets the nearest non-flying enemy, faces it, tries 技能1 and
 * moves toward it. In PVZ it faces through PVZ面向目标(false), targets with PVZ同行找到最近的敌人 and stays in
 * place. 技能1 only starts the animation and resets the cooldown. 技能1攻击 fires 子弹 from 子弹生成点 with
 * 当前攻击力[0] and plays the firing sound. 护甲与血量 delays death by one second in 全战 but calls 死亡 at once
 * in PVZ.
 */
using System.Linq;
using UnityEngine;

public class 豌豆射手 : MainController
{
    public GameObject 目标;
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
                // PVZ skips the base 生命值 and 护甲 refresh. It only clamps the values and handles
                // death.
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
                // The cooldown must be at 0 or below and the round unused. Starting the shot
                // resets the cooldown to 初始攻击间隔[0] and uses up the round, so movement and other
                // actions see the flag set.
                if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    当前攻击间隔[0] = 初始攻击间隔[0];
                    本轮是否执行了动作 = true;
                }
                break;
            case "PVZ":
                if (!技能距离判断(目标, 0, 当前攻击范围[0]))
                    return;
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
        //技能攻击判断，用于动画事件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    // The argument in the knockback position is 0 in both modes, so these bullets
                    // carry no 击退力.
                    普通子弹攻击(子弹, 目标, 当前攻击力[0], 8, 0, 子弹生成点);
                    PlayAudio(GameManager.Instance.AudioConf.发射豌豆子弹);
                }
                break;
            case "PVZ":
                // PVZ checks only that the target exists, not its health, so a shot may still go
                // out at a target already at 0 health.
                if (目标)
                {
                    普通子弹攻击(子弹, 目标, 当前攻击力[0], 8, 0, 子弹生成点);
                    PlayAudio(GameManager.Instance.AudioConf.发射豌豆子弹);
                }
                break;
        }
    }
}
