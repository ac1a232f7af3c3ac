/*
 * Controls a mine that must rise out of the ground before it can explode. Each 攻击 call first runs
 * Up, which spends the first ready cooldown on the rise animation and sets uping. 技能1 then starts
 * the explosion animation only when uping is set and a target is in range. 技能1攻击 deals area damage
 * around the mine, plays an explosion sound, sets the die flag and schedules 死亡 half a second
 * later.
 */
using UnityEngine;

public class 土豆雷 : MainController
{
    [Header("当前攻击的目标！")]
    public GameObject 目标;
    [Header("土豆雷是否升起来了，不要修改！")]
    public bool uping=false;
    public GameObject 子弹;
    public GameObject 子弹生成点;

    protected override void Start()
    {
        base.Start();
        // Cleared after base.Start, so 向左 starts as false when it is handed to PVZ普通AOE攻击.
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
                if (is护甲 == true)
                {
                    护甲(当前护甲, 初始护甲);
                }
                if (当前护甲 <= 0)
                {
                    当前护甲 = 0;
                }
                if (当前血量 <= 0)
                {
                    当前血量 = 0;
                    anim.SetBool("die", true);
                    Invoke("死亡", 1f);
                }
                break;
            case "PVZ":
                if (当前护甲 <= 0)
                {
                    当前护甲 = 0;
                }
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
        // Up runs before the mode switch, so the mine can rise even when no enemy is present.
        Up();
        switch(MenuController.Instance.GameMode)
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
                    {
                        移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);

                    }
                    else
                    {
                        return;
                    }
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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;
                // This skill checks neither the cooldown nor the round flag. Range and uping are
                // its only gates.
                if (!uping) { return; }
                anim.SetTrigger("技能1");
                当前攻击间隔[0] = 初始攻击间隔[0];
                本轮是否执行了动作 = true;
                break;
            case "PVZ":
                if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;
                if (!uping) { return; }
                anim.SetTrigger("技能1");
                当前攻击间隔[0] = 初始攻击间隔[0];
                本轮是否执行了动作 = true;
                break;
        }
        
    }
    public void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // Damages enemies within 当前攻击范围[0] of the mine, using the true flag and knockback
                // 击退力. Both modes then set die and delay 死亡 by 0.5 seconds.
                普通AOE攻击(gameObject, 敌方数组, 当前攻击力[0], 当前攻击范围[0],true,击退力);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[1]);
                anim.SetBool("die", true);
                Invoke("死亡", 0.5f);
                break;
            case "PVZ":
                // The "PVZ" variant adds a false flag and the current 向左 value.
                PVZ普通AOE攻击(gameObject, 敌方数组, 当前攻击力[0], 当前攻击范围[0], true, 击退力,false,向左);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[1]);
                anim.SetBool("die", true);
                Invoke("死亡", 0.5f);
                break;
        }
        
    }



    void Up()
    {
        // The mine rises once; after that uping keeps the rise sound and trigger from playing again.
        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作 && !uping)
        {
            PlayAudio(GameManager.Instance.AudioConf.从土地里升起);
            anim.SetTrigger("up");
            当前攻击间隔[0] = 初始攻击间隔[0];
            uping = true;
            本轮是否执行了动作 = true;
        }
        
    }
}
