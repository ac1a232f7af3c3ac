/*
 * Runs a unit with a single hit and an area time-stop, active only when
 * MenuController.Instance.GameMode is "全战"; under "PVZ" and unmatched modes it does nothing. Each
 * attack tick picks the nearest non-flying enemy, tries 技能2 before 技能1, then walks toward the
 * target. 技能1 and 技能2 only start the animation, reset their cooldown slot and set 本轮是否执行了动作; 技能1攻击
 * and 技能2攻击 apply the effects.
 */
using UnityEngine;
using TMPro;

public class 迪奥:MainController
{
    public GameObject 目标;

    /// <summary>
    /// Effect prefab handed to 时间停止周围所有对手 when 技能2攻击 lands.
    /// </summary>
    public GameObject 特效预制体;
    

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
            if(敌方数组.Length != 0)
            {
                目标 = 找到最近非飞行的敌人(敌方数组);
                if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
                {
                 面向目标(目标);
                 // 技能2 runs first and claims the round when ready. On a tick where both cooldowns
                 // are at zero and the target passes both range checks, only the time-stop
                 // triggers.
                 技能2();
                 技能1();
                }
                
                if(目标)
                {
                    // Stops at the smallest of the range slots; with 当前攻击范围 {2, 5} the unit closes
                    // to 2.
                    移动至敌人(本轮是否执行了动作, 目标.transform.position , Mathf.Min(当前攻击范围), 当前移动速度);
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
                单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
            }
            break;

            case "PVZ":break;
        } 
    }

    //技能2
    public void 技能2()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(技能距离判断(目标, 1, 当前攻击范围[1]) == false)
            {
                return;
            }

            if(当前攻击间隔[1] <= 0f && 本轮是否执行了动作 == false)
            {
                anim.SetTrigger("技能2");
                当前攻击间隔[1] = 初始攻击间隔[1];
                本轮是否执行了动作 = true;
            }
            break;

            case "PVZ":break;
        }
       
    }

    public void 技能2攻击()
    {
       switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0)
            {
                // Passes this unit's own gameObject as the first argument rather than the target,
                // together with 敌方数组, 当前buff[0] and the slot-1 range.
                时间停止周围所有对手(gameObject, 敌方数组, 当前buff[0], 当前攻击范围[1], 特效预制体);
            }
            break;

            case "PVZ":break;
        }  
    }

    
}
