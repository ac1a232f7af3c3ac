// Unit prefabs and their RoleAbility assets, one per unit class, sharing its name, with the
// hierarchy and fields ../shared/units.md lists; bullets, effects, damage text, drops and sun.
// Stats are in their plainest working form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace Player
{
    public static partial class GameAssets
    {
        /// <summary>The unit prefab of that class, as the scripts load it.</summary>
        public static GameObject Prefab(string name) => Resources.Load<GameObject>("Prefabs/角色/" + name);

        /// <summary>
        /// Each name here gets an attack range of 30 in Role; this list is checked first, so it
        /// wins over every other list.
        /// </summary>
        static readonly string[] Shooters = { "豌豆射手", "寒冰射手", "双发豌豆射手", "双发寒冰射手" };
        /// <summary>
        /// These names get range 8 in Role, unless they are also in Shooters.
        /// </summary>
        static readonly string[] Ranged = { "松鼠射手", "妙蛙粽子", "骰子法师", "幽灵酱", "毒蝎枪手", "Kid", "马丁", "汤米的小直升机",
            "奇美拉", "毒蝎坦克", "毒蝎双人炮手", "步枪兵", "火枪手", "手枪兵", "毒蝎战斗机", "小小怪" };
        /// <summary>
        /// These names get range 1.5 and a move speed of 1 in Role.
        /// </summary>
        static readonly string[] Zombies = { "普通僵尸", "路障僵尸", "铁桶僵尸" };
        static readonly string[] Flying = { "汤米的小直升机", "毒蝎战斗机" };
        /// <summary>
        /// These names get 冰冻子弹 in Wire and an 初始buff of 2 in Role.
        /// </summary>
        static readonly string[] IceShooters = { "寒冰射手", "双发寒冰射手" };
        /// <summary>
        /// These names get 爆炸子弹 in Wire, unless they are also in IceShooters, which Wire checks
        /// first.
        /// </summary>
        static readonly string[] BombShooters = { "马丁", "汤米的小直升机", "奇美拉", "毒蝎坦克", "毒蝎双人炮手" };
        /// <summary>
        /// Maps a unit name to the prefab name that Wire puts in that unit's 衍生物 field.
        /// </summary>
        static readonly Dictionary<string, string> Summons = new Dictionary<string, string>
            { { "汤米", "汤米的小直升机" }, { "阿尼亚", "奇美拉" }, { "沙王", "土匪" }, { "小小怪", "土匪" } };
        /// <summary>
        /// Gives PVZ价格 and PVZ冷却 by name; for a name not listed, Role leaves both fields as the
        /// asset had them.
        /// </summary>
        static readonly Dictionary<string, (int price, int cooldown)> PVZ = new Dictionary<string, (int, int)>
        {
            { "豌豆射手", (50, 3) }, { "寒冰射手", (175, 5) }, { "双发豌豆射手", (200, 5) }, { "双发寒冰射手", (250, 5) },
            { "向日葵", (25, 3) }, { "土豆雷", (25, 10) }, { "樱桃炸弹", (150, 20) }, { "大嘴花", (150, 10) },
            { "坚果墙", (50, 10) }, { "高坚果", (125, 15) }, { "普通僵尸", (50, 0) }, { "路障僵尸", (75, 0) }, { "铁桶僵尸", (125, 0) },
        };

        /// <summary>
        /// Set once in Units and read by every Wire call, so Wire must run after Units has built
        /// them.
        /// </summary>
        static GameObject 普通子弹, 冰冻子弹, 爆炸子弹, 阳光;

        /// <summary>
        /// Gives every concrete MainController subclass in that assembly, sorted ordinally by name,
        /// so each type keeps the same index i in Role from run to run.
        /// </summary>
        public static Type[] UnitTypes => typeof(MainController).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(MainController)) && !t.IsAbstract).OrderBy(t => t.Name, StringComparer.Ordinal).ToArray();

        /// <summary>
        /// Bullets, effects, drops and sun are registered before any unit, and every unit prefab
        /// before any Wire, so the Prefab and Load lookups in Wire find what they ask for.
        /// </summary>
        static void Units()
        {
            // Registers one card sprite per rank, skipping 无等级.
            foreach (RoleAbility.Rank r in Enum.GetValues(typeof(RoleAbility.Rank)))
                if (r != RoleAbility.Rank.无等级) Resources.Register("Card/" + r, Sprite.Create(r.ToString()));

            冰冻子弹 = Bullet<冰冻子弹>("冰冻子弹");
            普通子弹 = Bullet<普通子弹>("普通子弹");
            爆炸子弹 = Bullet<爆炸子弹>("爆炸子弹");
            // Only 冰冻子弹 gets an effect prefab on its BulletController.
            冰冻子弹.GetComponent<BulletController>().特效预制体 = Effect<Frozen>("冰冻特效");
            Effect<TimeStop>("时停特效");
            Effect<AttackIncrease>("攻击力增益特效");
            DamageText();
            foreach (string d in new[] { "僵尸头", "僵尸手", "路障", "铁桶" }) DropPrefab(d);
            阳光 = SunPrefab();

            Type[] types = UnitTypes;
            // The index passed to Role is the type's place in the sorted list, and price and rank
            // come from it.
            for (int i = 0; i < types.Length; i++) UnitPrefab(types[i], Role(types[i].Name, i));
            // A second pass is needed because a summon named in Summons must already be registered
            // when its owner is wired.
            foreach (Type t in types) Wire(Prefab(t.Name));
        }

        /// <summary>
        /// Sets the same defaults for every unit, then per-name overrides; a later assignment
        /// replaces an earlier one.
        /// </summary>
        static RoleAbility Role(string name, int i)
        {
            RoleAbility r = Asset<RoleAbility>("RoleAbility/" + name);
            r.roleName = name;
            r.roleImg = Sprite.Create(name);
            r.图鉴信息 = name + "：图鉴介绍（占位）";
            // Because 7 and 20 share no factor, i from 0 to 19 gives 20 different prices from 50
            // to 240 in steps of 10; for example, i = 3 gives 21 % 20 = 1, so 60.
            r.价格 = 50 + 10 * ((i * 7) % 20);
            // Casts i % 13 to the enum, so the values cycle every 13 types; i = 13 gives the same
            // rank as i = 0.
            r.等级 = (RoleAbility.Rank)(i % 13);
            r.初始血量 = 100;
            r.初始移动速度 = 3;
            r.初始闪避率 = 1;
            r.初始攻击力 = new[] { 10f, 15f };
            // For example, 毒蝎坦克 is only in Ranged, so it gets 8; a name in none of the lists gets
            // 2.5.
            float range = Shooters.Contains(name) ? 30 : Ranged.Contains(name) ? 8 : Zombies.Contains(name) ? 1.5f : 2.5f;
            // This override comes after the list check, so it also decides 初始攻击范围2 below.
            if (name == "向日葵" || name == "能量之标" || name == "法国炮手" || name == "法国炮兵") range = 6;
            r.初始攻击范围 = new[] { range, range };
            r.初始攻击间隔 = new[] { 1f, 1.5f, 2f, 2.5f };
            r.初始治疗量 = new[] { 10f };
            // Holds a single element: 2 for ice shooters and 迪奥, 1.5 for every other unit.
            r.初始buff = new[] { IceShooters.Contains(name) || name == "迪奥" ? 2f : 1.5f };
            r.子弹爆炸范围1 = 3;
            r.初始血量2 = 100;
            r.初始攻击力2 = new[] { 12f };
            r.初始攻击范围2 = new[] { range };
            r.初始攻击间隔2 = new[] { 1f, 1.5f, 2f, 2.5f };
            r.初始闪避率2 = 1;
            r.初始移动速度2 = 3;
            r.is飞行系 = Flying.Contains(name);
            // These health overrides come after the default of 100 and replace it.
            if (name == "坚果墙") r.初始血量 = 300;
            if (name == "高坚果") r.初始血量 = 600;
            if (name == "路障僵尸") r.初始血量 = 200;
            if (name == "铁桶僵尸") r.初始血量 = 300;
            if (Zombies.Contains(name)) r.初始移动速度 = 1;
            if (name == "土豆雷") r.初始攻击间隔 = new[] { 3f };
            // Both arrays shrink to one element here, where the defaults have four and two.
            if (name == "樱桃炸弹") { r.初始攻击间隔 = new[] { 1f }; r.初始攻击力 = new[] { 300f }; }
            if (name == "向日葵") r.初始攻击间隔 = new[] { 5f };
            if (PVZ.TryGetValue(name, out var pvz)) { r.PVZ价格 = pvz.price; r.PVZ冷却 = pvz.cooldown; }
            return r;
        }

        /// <summary>
        /// Builds the unit's hierarchy under root and registers it; the component of the given type
        /// holds the role asset.
        /// </summary>
        static void UnitPrefab(Type type, RoleAbility role)
        {
            GameObject root = new GameObject(type.Name);
            ((MainController)root.AddComponent(type)).role = role;
            root.AddComponent<Rigidbody>();
            // Added disabled; the stub engine's Step moves only enabled agents.
            root.AddComponent<NavMeshAgent>().enabled = false;
            BoxCollider box = root.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 1, 0);
            // With its centre at y 1 and height 2, the box spans y 0 to 2 above the root.
            box.size = new Vector3(1, 2, 1);

            Transform body = Ui.Obj("身体", root.transform).transform;
            GameObject player = Ui.Obj("Player", body, new Vector3(0, 1, 0));
            Animator anim = player.AddComponent<Animator>();
            player.AddComponent<MeshRenderer>();
            // Skill sits on the same object as the Animator because the stub Animator sends its
            // event functions to its own GameObject.
            player.AddComponent<Skill>();
            // The Skill.cs events of each skill clip, a clip of one second. 善逸 and 可达鸭 strike on their own;
            // a double shooter's clip fires twice.
            const float clip = 1f;
            if (type.Name != "善逸" && type.Name != "可达鸭") anim.AddEvent("技能1", "触发技能1攻击", 0.2f, clip);
            // Adds a second 技能1 event at 0.4 s; the stub Animator ignores the trigger while the
            // one-second clip still plays.
            if (type.Name.StartsWith("双发")) anim.AddEvent("技能1", "触发技能1攻击", 0.4f, clip);
            for (int s = 2; s <= 4; s++) anim.AddEvent("技能" + s, "触发技能" + s + "攻击", 0.2f, clip);
            anim.AddEvent("变身", "触发变身", 0.2f, clip);
            anim.AddEvent("战吼", "触发战吼", 0.2f, clip);
            Ui.Obj("角色动画栏", body);

            // The bars sit 2.5 above the root, just over the top of the box collider.
            Transform ui = Ui.Obj("角色UI栏", root.transform, new Vector3(0, 2.5f, 0)).transform;
            ui.gameObject.AddComponent<FacingCamera>();
            Transform bars = Ui.Obj("血条", ui).transform;
            foreach (string bar in new[] { "生命值_数值", "生命值_损伤过渡", "护甲值_数值" })
            {
                GameObject b = Ui.Obj(bar, bars);
                b.AddComponent<SpriteRenderer>();
                b.transform.localScale = new Vector3(1, 0.1f, 1);
            }
            Ui.Obj("影子", root.transform).SetActive(false);

            // Each public GameObject field whose name ends in 生成点, inherited ones included, gets a
            // new child of 身体 at (0.5, 0.5, 0) with the field's name.
            foreach (FieldInfo f in type.GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.EndsWith("生成点")))
                f.SetValue(root.GetComponent(type), Ui.Obj(f.Name, body, new Vector3(0.5f, 0.5f, 0)));
            // Registered under the same path that Prefab reads.
            Resources.Register("Prefabs/角色/" + type.Name, root);
        }

        /// <summary>The prefab fields a scene's inspector would set: bullets, summons, sun, effects and drops.</summary>
        static void Wire(GameObject prefab)
        {
            string name = prefab.name;
            MainController unit = prefab.GetComponent<MainController>();
            // Ice is checked before bomb; for example, 马丁 gets 爆炸子弹 and a unit in neither list
            // gets 普通子弹.
            GameObject bullet = IceShooters.Contains(name) ? 冰冻子弹 : BombShooters.Contains(name) ? 爆炸子弹 : 普通子弹;
            // The keys are field names; 帽子 gets 路障 for 路障僵尸 and 铁桶 for every other unit, but only
            // a unit with such a field takes it.
            var values = new Dictionary<string, GameObject>
            {
                { "子弹", bullet }, { "子弹1", 普通子弹 }, { "子弹2", 普通子弹 }, { "阳光", 阳光 },
                { "衍生物", Summons.TryGetValue(name, out string s) ? Prefab(s) : null },
                { "特效预制体", name == "迪奥" ? Load("特效/时停特效") : name == "能量之标" ? Load("特效/攻击力增益特效") : null },
                { "头", Load("掉落/僵尸头") }, { "手", Load("掉落/僵尸手") },
                { "帽子", Load(name == "路障僵尸" ? "掉落/路障" : "掉落/铁桶") },
            };
            // Skips fields declared on MainController itself and null values, so a unit without a
            // summon or effect keeps the value its prefab already had.
            foreach (FieldInfo f in unit.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.DeclaringType != typeof(MainController)))
                if (values.TryGetValue(f.Name, out GameObject v) && v != null) f.SetValue(unit, v);
        }

        static GameObject Bullet<T>(string name) where T : BulletController
        {
            GameObject root = new GameObject(name);
            root.AddComponent<T>();
            // This trigger box has no Rigidbody; the stub's contact check needs one on either
            // side, which each unit prefab carries.
            BoxCollider box = root.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.5f, 0.5f, 0.5f);
            GameObject look = Ui.Obj("子弹图", root.transform);
            look.AddComponent<Animator>();
            look.AddComponent<SpriteRenderer>();
            // Registered under Prefabs/子弹/, and the root is returned so that Units can keep it for
            // Wire.
            Resources.Register("Prefabs/子弹/" + name, root);
            return root;
        }

        static GameObject Load(string path) => Resources.Load<GameObject>("Prefabs/" + path);

        static GameObject Effect<T>(string name) where T : TempEffect
        {
            GameObject root = new GameObject(name);
            root.AddComponent<T>();
            // Registered under Prefabs/特效/, the path Wire reads through Load("特效/...").
            Resources.Register("Prefabs/特效/" + name, root);
            return root;
        }

        static void DamageText()
        {
            GameObject root = new GameObject("伤害");
            root.AddComponent<DamageWord>();
            Transform canvas = Ui.Add<Canvas>("Canvas", root.transform).transform;
            Ui.Text("Text", canvas);
            // Registered next to the effects, under Prefabs/特效/伤害.
            Resources.Register("Prefabs/特效/伤害", root);
        }

        static void DropPrefab(string name)
        {
            GameObject root = new GameObject(name);
            root.AddComponent<Drop>();
            root.AddComponent<SpriteRenderer>().sprite = Sprite.Create(name);
            // Registered under Prefabs/掉落/, where Wire reads the drops for 头, 手 and 帽子.
            Resources.Register("Prefabs/掉落/" + name, root);
        }

        static GameObject SunPrefab()
        {
            GameObject root = new GameObject("阳光");
            root.AddComponent<Sun>();
            root.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
            root.AddComponent<SpriteRenderer>().sprite = Sprite.Create("阳光");
            // The returned root is the one Wire puts in each unit's 阳光 field.
            Resources.Register("Prefabs/阳光/阳光", root);
            return root;
        }
    }
}
