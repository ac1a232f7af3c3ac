/*
 * Runs a unit that, once enemies exist, calls 战吼技能 on each attack tick and only starts fighting
 * after 战吼攻击 has summoned one 衍生物 and the summon count has dropped to zero. 完成战吼 is the shared
 * gate: Start sets it false and only 战吼攻击 sets it true. 技能1 only triggers the animation and resets
 * the cooldown, while 技能1攻击 applies the single-target hit.
 */
using UnityEngine;
using TMPro;

public class 汤米:MainController
{
    public GameObject 目标;

    //战吼
    private bool 完成战吼;
    public GameObject 衍生物;
    public GameObject 衍生物生成点;
    

     protected override void Start()
    {
        base.Start();
        完成战吼 = false;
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
            //战吼技能
            战吼技能();
            目标 = 找到最近非飞行的敌人(敌方数组);

            // This check uses <= 0, but the checks below use == 0, so a negative count sets the
            // 变化阶段 flag without allowing attack or movement.
            if(当前衍生物数量 <= 0 && 完成战吼 == true)
            {
                anim.SetBool("变化阶段", true);
            }

            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f && 当前衍生物数量 == 0 &&完成战吼 == true)
            {
             面向目标(目标);
             技能1();
            }
            
            if(目标 && 当前衍生物数量 == 0 &&完成战吼 == true)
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

    //战吼
    public void 战吼攻击()
    {
        召唤衍生物(衍生物, 衍生物生成点, 1);
        完成战吼 = true;
    }
}
