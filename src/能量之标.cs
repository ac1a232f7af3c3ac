/*
 * A support unit that follows an ally instead of attacking. Each 攻击 call picks the nearest ally
 * that has an attack. It then runs the damage-boost passive on all allies in range 0 and moves
 * toward the chosen ally at its base speed. The whole step is skipped while 敌方数组 is empty.
 */
using UnityEngine;
using UnityEngine.AI;

public class 能量之标 : MainController
{
    public GameObject 目标;

    public GameObject 特效预制体;

    protected override void Start()
    {
        base.Start();
    }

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
            目标 = 找到最近有攻击的队友(友方数组);

            // The passive runs on every call, before the target check and whether or not an ally
            // was found.
            被动();

            if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
            {
                面向目标(目标);
            }

            // Moves with 初始移动速度, so changes to 当前移动速度 do not affect this movement.
            if (目标)
                移动至队友(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 初始移动速度);
        }
    }

    private void 被动()
    {
        if (this.gameObject)
        {
            增加周围所有队友伤害(this.gameObject, 友方数组, 当前buff[0], 当前攻击范围[0],特效预制体);
        }
    }
}
