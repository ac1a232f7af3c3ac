/*
 * A ranged unit that targets the nearest enemy, flying or not, and fires an exploding bullet from
 * 子弹生成点. Every Update, after the base update, 创造者加成 swaps in one of two stat sets. The choice
 * depends on whether the creator object is named 阿尼亚(Clone). Because of this, the stats follow the
 * current creator each frame and are not fixed at spawn.
 */
using UnityEngine;
using UnityEngine.AI;

public class 奇美拉 : MainController
{
    public GameObject 目标;
    public GameObject 子弹;
    public GameObject 子弹生成点;

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
        创造者加成();
    }

    public override void 护甲与血量()
    {
        生命值(当前血量, 初始血量);
        if (is护甲)
        {
            护甲(当前护甲, 初始护甲);
        }
        if (当前护甲 <= 0)
            当前护甲 = 0;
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
                移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
        }
    }

    public void 技能1()
    {
        if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;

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
            // The explosion uses 子弹爆炸范围1 and is given the whole 敌方数组, so enemies other than the
            // target can be caught in it.
            爆炸子弹攻击(子弹, 目标, 当前攻击力[0], 5f, 击退力, 子弹生成点, 子弹爆炸范围1, 敌方数组);
        }
    }

    private void 创造者加成()
    {
        // Unity adds a (Clone) suffix to the names of instantiated objects, so this test matches a
        // spawned instance, not the prefab name.
        if (创造者 && 创造者.name == "阿尼亚(Clone)")
        {
            当前攻击力[0] = 初始攻击力2[0];
            // This assigns the array reference, so 当前攻击范围 and 初始攻击范围2 become the same array. The
            // interval arrays are cloned instead, which gives 初始攻击间隔 its own fresh copy each
            // frame.
            当前攻击范围 = 初始攻击范围2;
            初始攻击间隔 = (float[])初始攻击间隔2.Clone();
            当前闪避率 = 初始闪避率2;
            当前移动速度 = 初始移动速度2;
        }
        else
        {
            当前攻击力[0] = 初始攻击力1[0];
            当前攻击范围 = 初始攻击范围1;
            初始攻击间隔 = (float[])初始攻击间隔1.Clone();
            当前闪避率 = 初始闪避率1;
            当前移动速度 = 初始移动速度1;
        }
    }
}
