/*
 * A MainController unit that never calls 移动至敌人: 攻击 only picks the nearest enemy, faces it and
 * tries 技能1. It therefore acts only on targets already within 当前攻击范围[0], and the effect itself is
 * applied later in 技能1攻击.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class 法国炮兵 : MainController
{
    public GameObject 目标;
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
            Invoke("死亡", 1f);
        }

    }

    public override void 攻击()
    {
        if (敌方数组.Length != 0)
        {
            目标 = 找到最近的敌人(敌方数组);

            if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
            {
                面向目标(目标);

                技能1();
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
        if(目标 && 目标.GetComponent<MainController>().当前血量 > 0)
        {
            // Damage is drawn with Random.Range between 当前攻击力[0] and 当前攻击力[1], so that array needs
            // at least two entries. The whole enemy array and 子弹爆炸范围1 are passed to 对空AOE攻击 as
            // well.
            对空AOE攻击(目标, 敌方数组, UnityEngine.Random.Range(当前攻击力[0], 当前攻击力[1]), 子弹爆炸范围1, true, 击退力);
        }
    }
}
