/*
 * A tall wall unit that never damages anything. In 全战, 攻击 only faces the nearest non-flying enemy,
 * and in PVZ it does nothing. 技能1攻击 is empty in both modes. 护甲与血量 does the work: it sets damaged
 * animation triggers below 60% and 30% of 初始血量 and handles death, delayed one second in 全战 and
 * immediate in PVZ.
 */
using UnityEngine;

public class 高坚果 : MainController
{
    public GameObject 目标;
    public GameObject 阳光, 衍生物生成点;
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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值(当前血量, 初始血量);
                if (is护甲)
                    护甲(当前护甲, 初始护甲);
                if (当前护甲 <= 0)
                    当前护甲 = 0;
                // Both triggers are set again on every call while health stays below a threshold.
                // With 初始血量 at 200, health of 100 sets hurt1 and health of 50 sets hurt1 and
                // hurt2.
                if (当前血量 <= 0.6 * 初始血量)
                    anim.SetTrigger("hurt1");
                if (当前血量 <= 0.3 * 初始血量)
                    anim.SetTrigger("hurt2");
                if (当前血量 <= 0)
                {
                    当前血量 = 0;
                    anim.SetBool("die", true);
                    Invoke("死亡", 1);
                }
                break;
            case "PVZ":
                if (当前护甲 <= 0)
                    当前护甲 = 0;
                // PVZ skips the base 生命值 and 护甲 refresh but keeps the same thresholds.
                if (当前血量 <= 0.6 * 初始血量)
                    anim.SetTrigger("hurt1");
                if (当前血量 <= 0.3 * 初始血量)
                    anim.SetTrigger("hurt2");
                if (当前血量 <= 0)
                {
                    当前血量 = 0;
                    anim.SetBool("die", true);
                    死亡();
                }
                break;
        }
    }
    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (敌方数组.Length > 0)
                {
                    目标 = 找到最近非飞行的敌人(敌方数组);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        面向目标(目标);
                    }
                }
                break;
            case "PVZ":
                break;
        }
    }
    public void 技能1()
    {
        //技能触发条件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (!技能距离判断(目标, 0, 当前攻击范围[0]))
                    return;
                if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    当前攻击间隔[0] = 初始攻击间隔[0];
                    本轮是否执行了动作 = true;
                }
                break;
            case "PVZ":
                // The PVZ branch has no range check, so only the cooldown and the round flag
                // decide whether the trigger fires.
                if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    当前攻击间隔[0] = 初始攻击间隔[0];
                    本轮是否执行了动作 = true;
                }
                break;
        }
    }
    public void 技能1攻击()
    {
        //技能攻击判断，用于动画事件
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
            break;
            case "PVZ":
                break;
        }
    }
}
