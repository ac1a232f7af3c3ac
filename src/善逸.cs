/*
 * Runs a melee unit that locks onto the farthest non-flying enemy, moves to it and strikes once it
 * is in range. 技能1 plays no animation: when the cooldown is ready, it only resets the cooldown and
 * sets run. While run is set, 攻击 keeps the same target, moves toward it and calls 技能1攻击 on every
 * call. No method here checks GameMode.
 */
using System.Linq;
using UnityEngine;

public class 善逸 : MainController
{
    public GameObject 目标;
    public bool run;
    protected override void Start()
    {
        base.Start();
        run = false;
    }
    protected override void Update()
    {
        base.Update();
    }
    // 生命护甲
    public override void 护甲与血量()
    {
        
        生命值(当前血量, 初始血量);
        if (is护甲)
            护甲(当前护甲, 初始护甲);
        if (当前护甲 <= 0)
            当前护甲 = 0;
        if (当前血量 <= 0)
        {
            当前血量 = 0;
            anim.SetBool("die", true);
            Invoke("死亡", 1);
        }
    }
    public override void 攻击()
    {
        
        if (敌方数组.Length > 0)
        {
            if (!run)
                目标 = 找到最远非飞行的敌人(敌方数组);
            if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
            {
                面向目标(目标);
                技能1();
            }
            else
                run = false;
            if (目标 && run)
                移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
            if (run)
                技能1攻击();
        }
    }
    public void 技能1()
    {
        //全程
        if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
        {
            
            当前攻击间隔[0] = 初始攻击间隔[0];
            本轮是否执行了动作 = true;
            run = true;
        }
    }
    public void 技能1攻击()
    {
        
        float 距离 = 9999;
        if (目标)
            距离 = Vector3.Distance(transform.position, 目标.transform.position);
        // Example: with 当前攻击范围[0] at 3, a target 12 away leaves run set. At 2.5 away, the
        // animation and the poison attack fire and run is cleared, so the next 攻击 may choose a new
        // target.
        if (目标 && 目标.GetComponent<MainController>().当前血量 > 0 && 距离 < 当前攻击范围[0])
        {
            anim.SetBool("run", false);
            anim.SetTrigger("技能1");
            单体剧毒攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
            run=false;
        }
    }
}
