/*
 * Runs a stationary area attacker that only acts when MenuController.Instance.GameMode is "全战";
 * "PVZ" and any other mode leave every method idle. Each attack tick targets the nearest
 * non-flying enemy and, if it is still alive, faces it and calls 技能1. 技能1 triggers the animation
 * once the enemy is within 当前攻击范围[0] and cooldown slot 0 is ready. 技能1攻击 then applies 普通AOE攻击
 * around the target using slot-0 damage and range.
 */
using UnityEngine;
using TMPro;

public class 法国炮手:MainController
{
    public GameObject 目标;
    

     protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
    public override void 护甲与血量()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            //血量
            生命值(当前血量, 初始血量);
            //护甲
            if(is护甲)
            {
                护甲(当前护甲, 初始护甲);
            }
            //死亡
            if (当前护甲 <= 0f)
            {
                当前护甲 = 0f;
            }

            if (当前血量 <= 0f)
            {
                当前血量 = 0f;
                anim.SetBool("die", true);
                Invoke("死亡", 1f);
            }    
            break;

            case "PVZ":break;
        } 
    }

    public override void 攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            // There is no 移动至敌人 call here, so the unit never closes distance and never attacks a
            // target outside 当前攻击范围[0].
            if(敌方数组.Length != 0)
            {
                目标 = 找到最近非飞行的敌人(敌方数组);
                if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
                {
                 面向目标(目标);
                 技能1();
                }
                
            }
            break;

            case "PVZ":break;
        }
        
    }

    //技能1
    public void 技能1()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(技能距离判断(目标, 0, 当前攻击范围[0]) == false)
            {
                return;
            }
            if(当前攻击间隔[0] <= 0 && 本轮是否执行了动作 == false)
            {
                anim.SetTrigger("技能1");
                当前攻击间隔[0] = 初始攻击间隔[0];
                本轮是否执行了动作 = true;
            }
            break;

            case "PVZ":break;
        }
        
    }

    public void 技能1攻击()
    {
       switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
            {
                普通AOE攻击(目标, 敌方数组, 当前攻击力[0], 当前攻击范围[0], false, 击退力);
            }
            break;

            case "PVZ":break;
        }
    }

    
}
