// Lane-defence assets: the levels under Level/PVZLevel, the picker and bar cards, and the lawn cart.
using UnityEngine;

namespace Player
{
    public static partial class GameAssets
    {
        /// <summary>
        /// The plant picker in BuildPVZ gets one prefab per name here, in this order.
        /// </summary>
        public static readonly string[] Plants = { "豌豆射手", "寒冰射手", "双发豌豆射手", "双发寒冰射手", "向日葵", "土豆雷", "樱桃炸弹", "大嘴花", "坚果墙", "高坚果" };
        public static GameObject PVZLevelCard, PlantChooseCard, ZombieCard, Car;

        static PVZLevel PVZLevelAsset(string path, int level, string name, float startTime, float gapTime, float[] waveTime)
        {
            PVZLevel l = Asset<PVZLevel>("Level/PVZLevel/" + path);
            l.level = level;
            l.levelName = name;
            l.startTime = startTime;
            l.gapTime = gapTime;
            l.waveTime.AddRange(waveTime);
            // Every level gets one RoleList prefab per Zombies entry, in that order, so the index
            // in each row below points into Zombies.
            foreach (string z in Zombies) l.RoleList.Add(Prefab(z));
            return l;
        }

        static void PVZAssets()
        {
            // [RoleList index, min, max] rows: 0 普通僵尸, 1 路障僵尸, 2 铁桶僵尸.
            PVZLevel one = PVZLevelAsset("Level1", 1, "第1关", 5, 10, new[] { 20f });
            // Under that format, (0,1,1) means exactly one of index 0, and wave1's (0,2,2) means
            // exactly two of them.
            one.normal1.Add(new Vector3(0, 1, 1));
            one.wave1.Add(new Vector3(0, 2, 2));
            one.rewardRole.AddRange(new[] { "金币", "关卡" });
            one.rewardNum.AddRange(new[] { 50, 2 });
            PVZLevel two = PVZLevelAsset("Level2", 2, "第2关", 5, 7, new[] { 20f, 35f });
            two.normal1.Add(new Vector3(0, 1, 2));
            two.wave1.Add(new Vector3(0, 2, 3));
            // The second wave adds one to two of index 1 and exactly one of index 2.
            two.wave2.AddRange(new[] { new Vector3(1, 1, 2), new Vector3(2, 1, 1) });
            two.rewardRole.AddRange(new[] { "金币", "关卡" });
            two.rewardNum.AddRange(new[] { 100, 3 });
            PVZLevel hidden = PVZLevelAsset("Level3", 3, "第3关", 5, 8, new[] { 20f });
            // Level 3 is flagged 不启用 and gets no spawn rows or rewards.
            hidden.不启用 = true;
            // This load works only because Confs already registered GameManagerConf.
            Resources.Load<GameManagerConf>("GameConf/GameManagerConf").currPVZLevel = one;

            PVZLevelChooseCardController level = Ui.Card<PVZLevelChooseCardController>("LevelCard");
            PVZLevelCard = level.gameObject;
            level.levelName = Ui.Text("levelName", PVZLevelCard.transform);

            PVZCardController card = Ui.Card<PVZCardController>("PVZCard");
            GameObject bar = card.gameObject;
            card.Picture = Ui.Image("Picture", bar.transform);
            card.Price = Ui.Text("Price", bar.transform);
            card.SelectBottom = Ui.Image("SelectBottom", bar.transform);
            card.Deep = Ui.Image("Deep", bar.transform, "Deep");
            card.Mask = Ui.Image("Mask", bar.transform);

            PlantChooseCardController choose = Ui.Card<PlantChooseCardController>("PlantCard");
            PlantChooseCard = choose.gameObject;
            choose.Picture = Ui.Image("Picture", PlantChooseCard.transform);
            // Each picker card holds the PVZCard bar prefab built just above.
            choose.plantCard = bar;

            ZombieChooseCardController zombie = Ui.Card<ZombieChooseCardController>("ZombieCard");
            ZombieCard = zombie.gameObject;
            zombie.Picture = Ui.Image("Picture", ZombieCard.transform);

            // The cart is built with new GameObject rather than Ui.Obj, under the same name as the
            // 橙色小推车 prop. Its 1×1×1 box is a trigger, and its look comes from a child with an
            // Animator and a sprite.
            Car = new GameObject("橙色小推车");
            Car.AddComponent<PVZCar1>();
            BoxCollider box = Car.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(1, 1, 1);
            GameObject look = Ui.Obj("小推车", Car.transform);
            look.AddComponent<Animator>();
            look.AddComponent<SpriteRenderer>().sprite = Sprite.Create("橙色小推车");
        }
    }
}
