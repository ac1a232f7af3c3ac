/*
 * Drives a unit whose behaviour branches on MenuController.Instance.GameMode: under "全战" it acts,
 * and under "PVZ" or any other mode string each method does nothing. Each attack tick picks the
 * nearest non-flying enemy, tries four skills in a fixed order and then moves toward the target.
 * The skill methods only start an animation, reset a cooldown slot and claim the round through
 * 本轮是否执行了动作. The matching 攻击 methods apply the effect: slot 0 a single hit, slot 1 an area hit,
 * slot 2 summons three 衍生物 and slot 3 heals itself by 当前治疗量[0].
 */
using UnityEngine;
using TMPro;

public class 沙王:MainController
{
    public GameObject 目标;

    //召唤物品
    public GameObject 衍生物;
    public GameObject 衍生物生成点;
    

     protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Armour is clamped to zero only after 护甲 has been given the current value, so that call can
    /// see a negative amount. On death the die animation flag is set and 死亡 is invoked by name one
    /// second later.
    /// </summary>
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
                 // The call order sets priority. Each skill sets 本轮是否执行了动作 when it fires, so the
                 // first ready one wins. Example: if 当前攻击间隔[3] and [2] are both 0, only 技能4
                 // triggers, and 技能3 through 技能1 skip this tick.
                 面向目标(目标);
                 //技能执行
                 技能4();
                 技能3();
                 技能2();
                 技能1();
                }
                
                if(目标)
                {
                    // Stops at the smallest entry across all four range slots; with ranges {3, 6,
                    // 4, 5} that is 3, the reach that 技能1 checks.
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

            if(当前攻击间隔[1] <= 0 && 本轮是否执行了动作 == false)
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
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
            {
                普通AOE攻击(目标, 敌方数组, 当前攻击力[1], 当前攻击范围[1], false,  击退力);
            }
            break;

            case "PVZ":break;
        } 
        
    }

    //技能3
    public void 技能3()
    {
       switch(MenuController.Instance.GameMode)
        {
            case "全战":
            // Unlike 技能1 and 技能2, this has no 技能距离判断 check, so it can fire at any distance once
            // cooldown slot 2 is ready.
            if(当前攻击间隔[2] <= 0 && 本轮是否执行了动作 == false)
            {
                anim.SetTrigger("技能3");
                当前攻击间隔[2] = 初始攻击间隔[2];
                本轮是否执行了动作 = true;
            }
            break;

            case "PVZ":break;
        } 
    }

    public void 技能3攻击()
    {
       switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
            {
                召唤衍生物(衍生物, 衍生物生成点, 3);
            }
            break;

            case "PVZ":break;
        } 
    }

    //技能4
    public void 技能4()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(当前攻击间隔[3] <= 0 && 本轮是否执行了动作 == false)
            {
                anim.SetTrigger("技能4");
                当前攻击间隔[3] = 初始攻击间隔[3];
                本轮是否执行了动作 = true;
            }
            break;

            case "PVZ":break;
        } 
    }

    public void 技能4攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
            {
                恢复自身血量(当前治疗量[0]);
            }
            break;

            case "PVZ":break;
        } 
    }

    
}
