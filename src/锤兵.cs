/*
 * Runs a unit that only acts when MenuController.Instance.GameMode is "全战"; under "PVZ" or any
 * other string each method returns without effect. Each attack tick picks the nearest non-flying
 * enemy, calls 技能1 if it is alive, and moves toward it whether or not it is. 技能1 checks range,
 * cooldown slot 0 and 本轮是否执行了动作 before triggering its animation, and 技能1攻击 applies the single hit.
 */
using UnityEngine;
using TMPro;

public class 锤兵:MainController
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
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            //血量
            生命值(当前血量, 初始血量);
            //护甲
            if(is护甲)
            {
                护甲(当前护甲, 初始护甲);
            }
            //死亡
            if (当前护甲 <= 0f)
            {
                当前护甲 = 0f;
            }

            if (当前血量 <= 0f)
            {
                当前血量 = 0f;
                anim.SetBool("die", true);
                Invoke("死亡", 1f);
            }    
            break;

            case "PVZ":break;
        } 
    }

    public override void 攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(敌方数组.Length != 0)
            {
                // The target is reselected on every tick, so a closer enemy takes over at once.
                目标 = 找到最近非飞行的敌人(敌方数组);
                if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
                {
                 面向目标(目标);
                 技能1();
                }
                
                if(目标)
                {
                    // Only checks that 目标 exists, not that it is alive. 本轮是否执行了动作 is passed so
                    // that a skill started this tick can affect the move.
                    移动至敌人(本轮是否执行了动作, 目标.transform.position , Mathf.Min(当前攻击范围), 当前移动速度);
                }        
                
            }
            break;

            case "PVZ":break;
        }
        
    }

    //技能1
    public void 技能1()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(技能距离判断(目标, 0, 当前攻击范围[0]) == false)
            {
                return;
            }

            if(当前攻击间隔[0] <= 0 && 本轮是否执行了动作 == false)
            {
                anim.SetTrigger("技能1");
                当前攻击间隔[0] = 初始攻击间隔[0];
                本轮是否执行了动作 = true;
            }
            break;

            case "PVZ":break;
        }
        
    }

    public void 技能1攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
            if(目标 && 目标.GetComponent<MainController>().当前血量 > 0f)
            {
                单体普通攻击(目标, 当前攻击力[0], 当前攻击范围[0], 击退力);
            }
            break;

            case "PVZ":break;
        }
    }

    
}
