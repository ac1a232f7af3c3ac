/*
 * Asset holding one role's settings: a base set of combat stats plus sets suffixed 2 and 3, race
 * and rank enums, element flags, bullet explosion ranges and store data. The store code reads
 * roleName, roleImg, 不启用, isStore, storePrice, storeDescribe and storeNeedFirst.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "Conf/Role_Ability")]
public class RoleAbility : ScriptableObject
{
    public bool 不启用;//第一属性
    /// <summary>
    /// roleName is the key that is checked against the player's role and prop lists, and it is the
    /// name recorded when the role is bought.
    /// </summary>
    public string roleName;
    public int 价格;
    public int PVZ价格;
    public int PVZ冷却;
    public Sprite roleImg;
    public float 初始血量;//战斗属性
    public float 初始移动速度;
    public float 初始闪避率;
    public float[] 初始攻击力;
    public float[] 初始攻击范围;
    public float[] 初始攻击间隔;
    public float 击退力;
    public float[] 初始治疗量;
    public float[] 初始buff;
    public bool is无法击退;//属性
    public bool is护甲;
    public float 初始护甲;
    /// <summary>
    /// Enum values follow declaration order and Unity stores the number in assets, so inserting or
    /// reordering members in Racial or Rank changes what saved assets mean.
    /// </summary>
    public enum Racial
    { 
        无种族,
        人类,
        恶魔,
        精灵,
        机械,
        野兽,
        娜迦,
        植物,
        僵尸,
    }
    public Racial 种族;//属性
    public enum Rank
    {
        无等级,
        SP,
        S,
        SD,
        AP,
        A,
        AD,
        BP,
        B,
        BD,
        CP,
        C,
        CD,
    }
    public Rank 等级;
    public bool is火系;//第一属性
    public bool is冰系;
    public bool is水系;
    public bool is草系;
    public bool is电系;
    public bool is飞行系;
    public bool is机械;
    public bool is恶魔;

    //二阶
    public float 初始血量2;
    public float[] 初始攻击力2;
    public float 初始移动速度2;
    public float[] 初始攻击范围2;
    public float[] 初始攻击间隔2;
    public float 初始闪避率2;
    public float 初始护甲2;
    public float 击退力2;
    public float[] 初始治疗量2;
    public float[] 初始buff2;
    //三阶
    public float 初始血量3;
    public float[] 初始攻击力3;
    public float 初始移动速度3;
    public float[] 初始攻击范围3;
    public float[] 初始攻击间隔3;
    public float 初始闪避率3;
    public float 初始护甲3;
    public float 击退力3;
    public float[] 初始治疗量3;
    public float[] 初始buff3;

    public float 子弹爆炸范围1;
    public float 子弹爆炸范围2;
    public float 子弹爆炸范围3;

    public string 图鉴信息;

    public bool isStore;
    public int storePrice;
    public string storeDescribe;
    /// <summary>
    /// Each name listed here must already be owned as a role or prop before the store card becomes
    /// buyable; an empty list means there is no prerequisite.
    /// </summary>
    public List<string> storeNeedFirst;
}
