/*
 * Runs a shooter that fires ordinary bullets, split on the "全战" and "PVZ" game modes. 攻击 chooses
 * 目标 and calls 技能1, which only starts the shooting animation and resets the cooldown. The bullet
 * is created later in 技能1攻击. The round flag 本轮是否执行了动作 is shared with movement and the skill, so
 * one action per round gates the next shot. 护甲与血量 clamps armour and health and handles death the
 * same way as the other plant units here.
 */
using UnityEngine;

public class 双发豌豆射手: MainController
{
    [Header("当前攻击的目标！")]
    public GameObject 目标;
    [Header("子弹预制体！")]
    public GameObject 子弹;
    [Header("子弹预制体的生成点！")]
    public GameObject 子弹生成点;

    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Only "全战" refreshes health and armour through 生命值 and 护甲. On death it waits one second via
    /// Invoke, whereas "PVZ" calls 死亡 immediately.
    /// </summary>
    public override void 护甲与血量()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值(当前血量, 初始血量);
                if (is护甲 == true)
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
                break;
            case "PVZ":
                if (当前护甲 <= 0)
                {
                    当前护甲 = 0;
                }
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
                    // Targets only non-flying enemies. A target whose health is zero or below is
                    // still moved toward but is not attacked.
                    目标 = 找到最近非飞行的敌人(敌方数组);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        面向目标(目标);
                        技能1();
                    }
                    if (目标)
                    {
                        // Mathf.Min over 当前攻击范围 passes the shortest range, so ranges {2, 6} give
                        // 2.
                        移动至敌人(本轮是否执行了动作, 目标.transform.position, Mathf.Min(当前攻击范围), 当前移动速度);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
            case "PVZ":
                PVZ面向目标(false);
                if (敌方数组.Length > 0)
                {
                    // The search uses the false flag. When no enemies exist, the previous 目标 stays
                    // in place.
                    目标 = PVZ同行找到最近的敌人(敌方数组, false);
                    if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                    {
                        技能1();
                    }
                }
                break;
        }
    }
    

    public void 技能1()
    {
        
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                // A target out of range ends the call. In range, the shot starts only once
                // 当前攻击间隔[0] has counted down to zero or below and the round flag is clear. It then
                // sets the cooldown back to 初始攻击间隔[0] and marks the round as used.
                if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;
                if (当前攻击间隔[0] <= 0 && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    当前攻击间隔[0] = 初始攻击间隔[0];
                    本轮是否执行了动作 = true;
                }
                break;
            case "PVZ":
                if (!技能距离判断(目标, 0, 当前攻击范围[0])) return;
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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // In "全战" a dead target is not fired at. "PVZ" fires at any existing target.
                // Unlike the freezing shooter, no buff value is passed.
                if (目标 && 目标.GetComponent<MainController>().当前血量 > 0)
                {
                    普通子弹攻击(子弹, 目标, 当前攻击力[0], 8f, 0f, 子弹生成点);
                    PlayAudio(GameManager.Instance.AudioConf.发射豌豆子弹);
                }
                break;
            case "PVZ":
                if (目标)
                {
                    普通子弹攻击(子弹, 目标, 当前攻击力[0], 8f, 0f, 子弹生成点);
                    PlayAudio(GameManager.Instance.AudioConf.发射豌豆子弹);
                }
                break;
        }
    }

}
