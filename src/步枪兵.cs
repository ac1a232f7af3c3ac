using UnityEngine;
using TMPro;

/// <summary>
/// Ranged single-target unit, the same as the pistol soldier. It targets any nearest enemy and
/// closes to its shortest range.
/// </summary>
public class 步枪兵:MainController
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

    // At zero health it clamps to 0, sets the die animation and calls 死亡 after one second.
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
             技能1();
            }
            
            if(目标)
            {
                // Uses Mathf.Min, so the unit stops where the range its skill checks can reach.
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

        // The round flag lets only one skill start per round. The cooldown resets as soon as the
        // trigger is sent.
        if(当前攻击间隔[0] <= 0 && 本轮是否执行了动作 == false)
        {
            anim.SetTrigger("技能1");
            当前攻击间隔[0] = 初始攻击间隔[0];
            本轮是否执行了动作 = true;
        }
    }

    public void 技能1攻击()
    {
        // The hit is applied apart from the trigger, so the target is checked again. It may be
        // gone or dead by then.
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
        {
            单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
        }
    }
}
