/*
 * A MainController unit that targets the nearest enemy, turns to it, tries 技能1 when in range and
 * off cooldown, and moves toward it using its smallest attack range. 技能1 only starts the animation
 * and resets the cooldown. 技能1攻击 then hands 子弹, 目标 and 子弹生成点 to 普通子弹攻击, but only if the target
 * still has health.
 */
using UnityEngine;
using UnityEngine.UI;

public class 松鼠射手 : MainController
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

        // The clamps run after 生命值 and 护甲 have already received this call's values, so those calls
        // can see negatives.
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

            if (目标)
            {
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
        if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
        {
            普通子弹攻击(子弹, 目标, 当前攻击力[0], 15f, 0f, 子弹生成点);
        }
    }
}
