/*
 * Holds one unit's stats, filled from its RoleAbility asset when the unit starts. 初始值 copies three
 * tiers of values from role (suffixes 1, 2 and 3). It then copies tier 1 into the 初始 working base
 * values, and copies those into the 当前 live values. Units with 是否为复制体 set skip this step and keep
 * whatever values their fields already hold.
 */
using System.Collections.Generic;//字典list
using UnityEngine;
using UnityEngine.UI;//引用UI

public class RoleAbilityController : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before Start for units that are not copies, because 初始值 reads it with no
    /// null check.
    /// </summary>
    public RoleAbility role;
    public float 当前血量;
    public float[] 当前攻击力;
    public float 当前移动速度;
    public float[] 当前攻击范围;
    public float[] 当前攻击间隔;
    public float 当前闪避率;
    public float 当前护甲;
    public float[] 当前治疗量;
    public float[] 当前buff;

    //初始值：通过初始值对表格进行修改。（初始值除非进行转职和Debuff，不会发生变化）
    public float 初始血量;
    public float[] 初始攻击力;
    public float 初始移动速度;
    public float[] 初始攻击范围;
    public float[] 初始攻击间隔;
    /// <summary>
    /// Stays 1 until 初始值 copies the value from role.
    /// </summary>
    public float 初始闪避率 = 1;
    public float 初始护甲;
    /// <summary>
    /// Has no 当前 counterpart. Code reads the base value directly.
    /// </summary>
    public float 击退力;
    public float[] 初始治疗量;
    public float[] 初始buff;
    //第一形态初始值
    public float 初始血量1;
    public float[] 初始攻击力1;
    public float 初始移动速度1;
    public float[] 初始攻击范围1;
    public float[] 初始攻击间隔1;
    public float 初始闪避率1 = 1;
    public float 初始护甲1;
    public float 击退力1;
    public float[] 初始治疗量1;
    public float[] 初始buff1;
    //属性2通用
    public bool is无法击退;
    public bool is护甲;
    public string 种族;
    /// <summary>
    /// 初始值 does not set this field.
    /// </summary>
    public string 等级;//浮空的状态显示
    //属性2效果
    public bool is火系;
    public bool is冰系;
    public bool is水系;
    public bool is草系;
    public bool is电系;
    public bool is飞行系;
    public bool is机械;
    //第二形态初始值
    public float 初始血量2;
    public float[] 初始攻击力2;
    public float 初始移动速度2;
    public float[] 初始攻击范围2;
    public float[] 初始攻击间隔2;
    public float 初始闪避率2 = 1;
    public float 初始护甲2;
    public float 击退力2;
    public float[] 初始治疗量2;
    public float[] 初始buff2;
    //第三形态初始值
    public float 初始血量3;
    public float[] 初始攻击力3;
    public float 初始移动速度3;
    public float[] 初始攻击范围3;
    public float[] 初始攻击间隔3;
    public float 初始闪避率3 = 1;
    public float 初始护甲3;
    public float 击退力3;
    public float[] 初始治疗量3;
    public float[] 初始buff3;
    public float 子弹爆炸范围1;
    public float 子弹爆炸范围2;
    public float 子弹爆炸范围3;
    public string 图鉴信息;
    public bool 是否为复制体;
    /// <summary>
    /// The copies run in a fixed order, because each stage reads the stage before it. The tier
    /// arrays are assigned by reference, so they share their arrays with role.
    /// </summary>
    void 初始值()
    {
        初始血量1 = role.初始血量;
        初始攻击力1 = role.初始攻击力;
        初始移动速度1 = role.初始移动速度;
        初始攻击范围1 = role.初始攻击范围;
        初始攻击间隔1 = role.初始攻击间隔;
        初始闪避率1 = role.初始闪避率;
        初始护甲1 = role.初始护甲;
        击退力1 = role.击退力;
        初始治疗量1 = role.初始治疗量;
        初始buff1 = role.初始buff;
        is护甲 = role.is护甲;
        is无法击退 = role.is无法击退;
        // The race value is stored as its ToString text.
        种族 = role.种族.ToString();
        is火系 = role.is火系;
        is冰系 = role.is冰系;
        is水系 = role.is水系;
        is草系 = role.is草系;
        is电系 = role.is电系;
        is飞行系 = role.is飞行系;
        is机械 = role.is机械;
        //第二形态初始值
        初始血量2 = role.初始血量2;
        初始攻击力2 = role.初始攻击力2;
        初始移动速度2 = role.初始移动速度2;
        初始攻击范围2 = role.初始攻击范围2;
        初始攻击间隔2 = role.初始攻击间隔2;
        初始护甲2 = role.初始护甲2;
        初始闪避率2 = role.初始闪避率2;
        击退力2 = role.击退力2;
        初始治疗量2 = role.初始治疗量2;
        初始buff2 = role.初始buff2;
        //第三形态初始值
        初始血量3 = role.初始血量3;
        初始攻击力3 = role.初始攻击力3;
        初始移动速度3 = role.初始移动速度3;
        初始攻击范围3 = role.初始攻击范围3;
        初始攻击间隔3 = role.初始攻击间隔3;
        初始护甲3 = role.初始护甲3;
        初始闪避率3 = role.初始闪避率3;
        击退力3 = role.击退力3;
        初始治疗量3 = role.初始治疗量3;
        初始buff3 = role.初始buff3;

        子弹爆炸范围1 = role.子弹爆炸范围1;
        子弹爆炸范围2 = role.子弹爆炸范围2;
        子弹爆炸范围3 = role.子弹爆炸范围3;

        //赋予等级1属性
        初始血量 = 初始血量1;
        // New arrays keep the stages independent. If tier 1 attack is {10, 20} and 当前攻击力[0] later
        // becomes 15, 初始攻击力 stays {10, 20}. A null tier 1 array throws at .Length.
        初始攻击力 = new float[初始攻击力1.Length];
        初始攻击力1.CopyTo(初始攻击力, 0);

        初始移动速度 = 初始移动速度1;
        初始攻击范围 = new float[初始攻击范围1.Length];
        初始攻击范围1.CopyTo(初始攻击范围, 0);

        初始攻击间隔 = new float[初始攻击间隔1.Length];
        初始攻击间隔1.CopyTo(初始攻击间隔, 0);

        初始闪避率 = 初始闪避率1;
        初始护甲 = 初始护甲1;
        击退力 = 击退力1;
        初始治疗量 = new float[初始治疗量1.Length];
        初始治疗量1.CopyTo(初始治疗量, 0);
        初始buff = new float[初始buff1.Length];
        初始buff1.CopyTo(初始buff, 0);
        //当前赋予设定值
        当前血量 = 初始血量;
        当前攻击力 = new float[初始攻击力.Length];
        初始攻击力.CopyTo(当前攻击力, 0);
        当前移动速度 = 初始移动速度;
        当前攻击范围 = new float[初始攻击范围.Length];
        初始攻击范围.CopyTo(当前攻击范围, 0);
        当前攻击间隔 = new float[初始攻击间隔.Length];
        初始攻击间隔.CopyTo(当前攻击间隔, 0);
        当前闪避率 = 初始闪避率;
        当前护甲 = 初始护甲;
        当前治疗量 = new float[初始治疗量.Length];
        初始治疗量.CopyTo(当前治疗量, 0);
        当前buff = new float[初始buff.Length];
        初始buff.CopyTo(当前buff, 0);
        图鉴信息 = role.图鉴信息;
    }
    // Start is called before the first frame update
    protected virtual void Start()
    {
        // Copies skip initialisation. A subclass that overrides Start must call base.Start to run
        // it.
        if (是否为复制体 == false)
        {
            初始值();
        }

    }

    /// <summary>
    /// Empty here. Subclasses override it to add per-frame behaviour.
    /// </summary>
    protected virtual void Update()
    {
    }
}
