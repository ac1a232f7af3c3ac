/*
 * A melee MainController unit that picks targets with 找到最近非飞行的敌人 rather than the nearest enemy
 * overall. It faces and chases the target, and hits it through 技能1 once within 当前攻击范围[0] and off
 * cooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class 皮皮虾骑士 : MainController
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
            // If this lookup yields no target, the later checks on 目标 skip both the skill and the
            // move for this call.
            目标 = 找到最近非飞行的敌人(敌方数组);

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

        // 本轮是否执行了动作 is also passed to 移动至敌人, so a flag set here reaches the movement call later in
        // the same 攻击.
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
            单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
        }
    }
}
