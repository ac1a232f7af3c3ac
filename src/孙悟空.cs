/*
 * A MainController unit that, on each attack call, targets the nearest enemy, tries two skills and
 * closes in using its shortest range. 技能2 is tried before 技能1, and both require 本轮是否执行了动作 to be
 * false and then set it. So while 技能2 is off cooldown it takes the action and 技能1 waits. The 技能…攻击
 * methods apply the effect and re-check that the target still has health.
 */
using UnityEngine;
using UnityEngine.UI;

public class 孙悟空 : MainController
{
    public GameObject 目标;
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

    public override void 护甲与血量()
    {
        生命值(当前血量, 初始血量);

        if (is护甲)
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
            // Invoke looks 死亡 up by name and runs it after one second, so renaming that method
            // breaks death without a compile error.
            Invoke("死亡", 1f);
        }

    }

    public override void 攻击()
    {
        if(敌方数组.Length != 0)
        {
            目标 = 找到最近的敌人(敌方数组);

            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0)
            {
                面向目标(目标);

                技能2();
                技能1();
            }

            if (目标)
            {
                // Approaches using the smallest range, so it stops where its skill, which checks
                // 当前攻击范围[0], can hit.
                移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
            }
        }  
    }


    //skill
    public void 技能1()
    {
        if (!技能距离判断(目标, 0, 当前攻击范围[0]))
        {
            return;
        }

        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
        {
            anim.SetTrigger("技能1");
            当前攻击间隔[0] = 初始攻击间隔[0];
            本轮是否执行了动作 = true;
        }
    }

    public void 技能1攻击()
    {
        // Example: with 初始血量 1000, a target above 50 takes 单体普通攻击; at 50 or below but above 0 it
        // takes 单体剧毒攻击 instead.
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 目标.GetComponent<MainController>().初始血量*0.05)
        {
            单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
        }
        else if(目标 && 目标.GetComponent<MainController>().当前血量 > 0)
        {
            单体剧毒攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
        }
    }

    public void 技能2()
    {
        if (当前攻击间隔[1] <= 0 && !本轮是否执行了动作)
        {
            anim.SetTrigger("技能2");
            当前攻击间隔[1] = 初始攻击间隔[1];
            本轮是否执行了动作 = true;
        }
    }

    public void 技能2攻击()
    {
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0)
        {
            召唤复制体(this.gameObject, 衍生物生成点, 5);
        }       
    }
}
