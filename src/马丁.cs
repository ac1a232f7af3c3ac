/*
 * Runs a shapeshifting unit: cooldown slot 1 times a random form change, and slot 0 times the
 * attack, whose effect depends on the active form. On each attack tick 变身改变形态 may reset stats and
 * roll 形态. 变身 then applies the rolled form and sets 当前形态, which 技能1攻击 switches on. Until 变身 runs,
 * 当前形态 stays 0 and 技能1攻击 does nothing.
 */
using UnityEngine;
using TMPro;

public class 马丁:MainController
{
    public GameObject 目标;

    //形态
    public int 形态;
    /// <summary>
    /// 形态 is the rolled value. 当前形态 is set only by 恢复初始状态 and the form methods, and it is what
    /// 技能1攻击 dispatches on.
    /// </summary>
    public int 当前形态;

    //特殊攻击
    public GameObject 子弹;
    public GameObject 子弹生成点;
    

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
    }

    public override void 攻击()
    {
        if(敌方数组.Length != 0)
        {
            目标 = 找到最近的敌人(敌方数组);
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
            {
             面向目标(目标);
             // 技能执行
             变身改变形态();
             // Runs after the form change, which sets 本轮是否执行了动作, so no attack starts on a tick
             // where the form changes.
             技能1();
            }
            
            if(目标)
            {
                // Uses Mathf.Max, so with 当前攻击范围 {3, 8} the unit stops at 8 while 技能1 still checks
                // slot 0.
                移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Max(当前攻击范围), 当前移动速度);
            }        
             
        }
        
    }

    //技能1
    public void 技能1()
    {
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
    }


    public void 技能1攻击()
    {
        switch(当前形态)
        {
            case 1:龙技能1攻击();break;
            case 2:吸血鬼技能1攻击();break;
            case 3:恶魔技能1攻击();break;
            case 4:鹿技能1攻击();break;
            case 5:法师技能1攻击();break;
        }
    }

    private void 龙技能1攻击()
    {
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            对空AOE攻击(目标, 敌方数组, 当前攻击力[0], 当前攻击范围[0], false, 击退力);
        }
    }

    private void 吸血鬼技能1攻击()
    {
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            单体吸血攻击(目标, 当前攻击力[0] * 2f, 当前攻击范围[0], 击退力);
        }
    }

    private void 恶魔技能1攻击()
    {
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            单体普通攻击(目标, 当前攻击力[0] * 3f, 当前攻击范围[0], 击退力);
        }
    }

    private void 鹿技能1攻击()
    {
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            恢复周围所有队友血量(目标, 友方数组, 当前攻击范围[0], 当前治疗量[0] * 2f);
        }
    }

    private void 法师技能1攻击()
    {
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            爆炸子弹攻击(子弹, 目标, 当前攻击力[0], 5f, 击退力, 子弹生成点, 5f, 敌方数组);
        }
    }

    //变身
    private void 变身改变形态()
    {
        if(当前攻击间隔[1] <= 0)
        {
            当前攻击间隔[1] = 初始攻击间隔[1];
            // Truncating gives 0 to 5. A 0 matches no case in 变身, so the unit stays in the reset
            // base state until the next roll.
            形态 = (int)Random.Range(0f, 6f);
            anim.SetInteger("形态", 形态);
            anim.SetTrigger("变身");
            // The reset runs before any form applies, so stats from the previous form never stack
            // with the new one.
            恢复初始状态();
            本轮是否执行了动作 = true;
        }
    }

    private void 恢复初始状态()
    {
        is草系 = false;
        当前闪避率 = 1f;
        当前攻击范围[0] = 初始攻击范围[0];
        is飞行系 = false;
        当前形态 = 0;

        Debug.Log("初始");
    }

    /// <summary>
    /// Applies the stat changes for 形态. For example, with 初始攻击范围[0] = 4, slot 0 becomes 6 for 龙, 8
    /// for 鹿 and 12 for 法师.
    /// </summary>
    public void 变身()
    {
        switch(形态)
        {
            case 1:龙形态();break;
            case 2:吸血鬼形态();break;
            case 3:恶魔形态();break;
            case 4:鹿形态();break;
            case 5:法师形态();break;
        }
    }

    private void 龙形态()
    {
        is飞行系 = true;
        当前闪避率 = 0.8f;
        当前攻击范围[0] = 初始攻击范围[0] * 1.5f;
        当前形态 = 1;

        Debug.Log("龙");
    }

    private void 吸血鬼形态()
    {
        is飞行系 = true;
        当前闪避率 = 0.8f;
        当前形态 = 2;

        Debug.Log("吸血鬼");
    }

    private void 恶魔形态()
    {
        当前闪避率 = 0.8f;
        当前形态 = 3;

        Debug.Log("恶魔");
    }

    private void 鹿形态()
    {
        is草系 = true;
        当前闪避率 = 0.5f;
        当前攻击范围[0] = 初始攻击范围[0] * 2f;
        当前形态 = 4;

        Debug.Log("鹿");
    }

    private void 法师形态()
    {
        当前攻击范围[0] = 初始攻击范围[0] * 3f;
        当前形态 = 5;

        Debug.Log("法师");
    }
}
