/*
 * A wall unit that deals no damage. In 全战, 攻击 only turns toward the nearest non-flying enemy, and
 * both branches of 技能1攻击 are empty. Its real work is in 护甲与血量, which sets damaged animation
 * triggers as health falls and handles death. The PVZ branch skips the base 生命值 and 护甲 refresh and
 * calls 死亡 at once instead of one second later.
 */
using UnityEngine;

public class 坚果墙 : MainController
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
                // The thresholds are checked on every call and do not exclude each other. With
                // 初始血量 at 100, health of 50 sets hurt1 only, while health of 20 sets both hurt1
                // and hurt2.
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
                if (当前血量 <= 0.6 * 初始血量)
                    anim.SetTrigger("hurt1");
                if (当前血量 <= 0.3 * 初始血量)
                    anim.SetTrigger("hurt2");
                if (当前血量 <= 0)
                {
                    当前血量 = 0;
                    anim.SetBool("die", true);
                    // In PVZ, death is immediate; 全战 waits one second through Invoke.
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
                // Unlike 全战, the PVZ branch has no range check, so only the cooldown and the round
                // flag decide whether the trigger fires.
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
