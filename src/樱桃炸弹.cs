/*
 * Implements a one-shot bomb. 攻击 calls 技能1 without picking a target or checking range, so the
 * explosion animation starts as soon as the cooldown is ready. 技能1攻击 then passes 敌方数组, 当前攻击力[0],
 * 当前攻击范围[0] and 击退力 to the AOE helper, centred on this gameObject. It plays an explosion sound and
 * schedules this unit's own 死亡.
 */
using UnityEngine;

public class 樱桃炸弹 : MainController
{
    public GameObject 目标;
    public GameObject 子弹, 子弹生成点;
    protected override void Start()
    {
        base.Start();
        // 向左 is cleared after base.Start, so this unit starts with it false whatever the base set.
        // The value then feeds PVZ面向目标 and the PVZ AOE call.
        向左 = false;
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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                技能1();
                break;
            case "PVZ":
                PVZ面向目标(向左);
                技能1();
                break;
        }
    }
    public void 技能1()
    {
        //技能触发条件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // No target or range condition applies: the cooldown and the round flag alone
                // decide when the bomb goes off.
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
        //技能攻击判断，用于动画事件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                对空AOE攻击(gameObject, 敌方数组, 当前攻击力[0], 当前攻击范围[0],true,击退力);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[0]);
                // Both modes end the bomb with 死亡 delayed by one second, even PVZ, where 护甲与血量
                // calls 死亡 at once.
                anim.SetBool("die", true);
                Invoke("死亡", 1);
                break;
            case "PVZ":
                PVZ对空AOE攻击(gameObject, 敌方数组, 当前攻击力[0],当前攻击范围[0],true, 击退力, true, 向左);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[0]);
                anim.SetBool("die", true);
                Invoke("死亡", 1);
                break;
        }
    }
}
