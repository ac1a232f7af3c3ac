/*
 * Runs a unit with a single-target skill and an area skill. Each attack tick targets the nearest
 * non-flying enemy, tries 技能2 before 技能1, then moves toward the target. Both skills follow the
 * same pattern: a range check with 技能距离判断, a cooldown and round check, then an animation trigger;
 * 技能1攻击 and 技能2攻击 deliver the damage.
 */
using UnityEngine;
using TMPro;

public class 重甲士兵:MainController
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
            目标 = 找到最近非飞行的敌人(敌方数组);
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
            {
             面向目标(目标);
             // 技能2 is tried first, and firing it sets 本轮是否执行了动作, so 技能1 only fires on a tick when
             // the area skill is out of range or cooling down.
             技能2();
             技能1();
            }
            
            if(目标)
            {
                移动至敌人(本轮是否执行了动作, 目标.transform.position , Mathf.Min(当前攻击范围), 当前移动速度);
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
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
        }
    }

    //技能2
    public void 技能2()
    {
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
    }

    public void 技能2攻击()
    {
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            // Uses slot-1 damage and range, not slot 0, so the two skills read separate entries of
            // the same arrays.
            普通AOE攻击(目标, 敌方数组, 当前攻击力[1], 当前攻击范围[1], false,  击退力);
        }
        
    }

    
}
