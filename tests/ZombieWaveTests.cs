/*
 * Runs level 1 or 2 of the lane game and checks zombie spawning, walking and eating, the shooters,
 * the one-shot plants, the carts and how a level ends. ToLawn starts the host, grants roles and
 * props, edits the level asset, picks cards and starts the level, in that order. Plant and Zombie
 * then add units at grid coordinates, where column c and row r lie at x = -8 + 2c, y = -4 + 2r,
 * with cell index r * 9 + c.
 */
using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ZombieWaveTests
    {
        static MainController[] Team(string team) => Play.All<MainController>().Where(u => u.tag == team).ToArray();
        /// <summary>
        /// Maps a y value to its row using the same layout: y = -4 gives row 0 and y = 0 gives row
        /// 2.
        /// </summary>
        static int Row(float y) => (int)((y + 5) / 2);

        /// <summary>Level 1 with the given plants chosen and plenty of sun; the spawner idle unless told otherwise.</summary>
        static PVZLevel ToLawn(string[] plants, bool idle = true, params string[] props)
        {
            Play.Start();
            foreach (string p in plants) MenuController.Instance.AddSavePlayerRole(p);
            foreach (string p in props) MenuController.Instance.AddSaveProp(p);
            PVZLevel level = Resources.Load<PVZLevel>("Level/PVZLevel/Level1");
            // The level is a loaded asset. Pushing its start time and first wave time to 1000 s
            // keeps the spawner from adding zombies the test did not place.
            if (idle) { level.startTime = 1000; level.waveTime[0] = 1000; }
            // 豌豆射手 is always chosen, ahead of the requested plants.
            Play.Do("load PVZLevel", "click 第1关", "click 豌豆射手");
            foreach (string p in plants) Play.Do("click " + p);
            Play.Do("click StartGame");
            // Sun is set after StartGame so every planting in the test can be paid for.
            SunManager.instance.sunNum = 5000;
            return level;
        }

        static MainController Plant(string name, int column, int row)
        {
            PVZCardController card = Play.All<PVZCardController>().Single(c => c.roleName == name);
            while (!card.CanPlace) Play.Do("wait 0.1");
            // Example: column 2, row 2 taps (-4, 0) and returns the plant with GridIndex 20.
            Play.Do("click " + (Host.Shown().IndexOf(card.Picture.gameObject) + 1), $"tap {-8 + 2 * column} {-4 + 2 * row}", "wait 0.1");
            return Team("红队").Single(u => u.GridIndex == row * 9 + column);
        }

        /// <summary>A zombie entering the lawn as the spawner makes one.</summary>
        static MainController Zombie(string name, int row, float x)
        {
            // The zombie is parented to the spawner's transform and tagged "蓝队" by hand. One short
            // wait lets it start up before it is returned.
            GameObject z = Object.Instantiate(GameAssets.Prefab(name), new Vector3(x, -4 + 2 * row, 0), Quaternion.identity, PVZZombieController.Instance.transform);
            z.tag = "蓝队";
            Play.Do("wait 0.1");
            return z.GetComponent<MainController>();
        }

        [Fact]
        public void BatchesComeOnTimeWavesInOrderAndABatchSpreadsOverRows()
        {
            Play.Start();
            MenuController.Instance.AddSavePlayerPVZLevel(2);
            Play.Do("load PVZLevel", "click 第2关", "click StartGame");
            // No zombie may reach the house and end the level while the spawns are watched.
            PVZGameManager.Instance.PVZGameMode = "SandBox";
            var seen = new HashSet<GameObject>();
            var batches = new List<(float time, List<MainController> zombies)>();
            // Steps one frame at a time for 50 s and groups zombies first seen in the same frame
            // into one batch, stamped with that time.
            for (float t = 0; t < 50; t += Host.FrameTime)
            {
                Host.Frame();
                var fresh = Team("蓝队").Where(z => seen.Add(z.gameObject)).ToList();
                if (fresh.Count > 0) batches.Add((t, fresh));
            }
            // normal1 [0,1,2] every 7 s from 5; wave1 [0,2,3] and wave2 [1,1,2]+[2,1,1] at 20 and 35 s of
            // wave time, which starts at -1; no normal batch once the last wave has come.
            float[] times = batches.Select(b => (float)System.Math.Round(b.time)).ToArray();
            Assert.Equal(new[] { 5f, 12f, 19f, 21f, 26f, 33f, 36f }, times);
            Assert.InRange(batches[3].zombies.Count, 2, 3);
            // The first six batches hold only 普通僵尸. The seventh, the last wave at 36 s, brings
            // 路障僵尸 and 铁桶僵尸.
            Assert.Equal(new[] { "普通僵尸" }, batches.Take(6).SelectMany(b => b.zombies).Select(z => z.role.roleName).Distinct());
            Assert.Contains(batches[6].zombies, z => z.role.roleName == "路障僵尸");
            Assert.Contains(batches[6].zombies, z => z.role.roleName == "铁桶僵尸");
            foreach (var b in batches)
                Assert.Equal(b.zombies.Count, b.zombies.Select(z => Row(z.transform.position.y)).Distinct().Count());
            Play.NoErrors();
        }

        [Fact]
        public void ZombiesWalkLeftEatAPlantAndDropTheirParts()
        {
            ToLawn(new[] { "坚果墙" });
            MainController nut = Plant("坚果墙", 2, 2);
            // The cone zombie enters row 2 at x = 6, to the right of the nut at x = -4.
            MainController zombie = Zombie("路障僵尸", 2, 6);
            Assert.Equal("蓝队", zombie.tag);
            Play.Do("wait 10");
            // After 10 s it has stopped 1 to 1.5 units right of the nut and has damaged it.
            Assert.InRange(zombie.transform.position.x, nut.transform.position.x + 1, nut.transform.position.x + 1.5f);
            Assert.True(nut.当前血量 < nut.初始血量);
            // With the nut at 1 health, the next bite kills it. Its cell 20 then frees, and the
            // zombie walks on past x = 4.
            nut.当前血量 = 1;
            Play.Do("wait 3");
            Assert.False(nut);
            Assert.False(GridManager.instance.GridList[2 * 9 + 2].HavePlant);
            Assert.True(zombie.transform.position.x < 4);

            string[] Drops() => Play.All<global::Drop>().Select(d => d.name).ToArray();
            // Parts drop by health: the cone at 50%, the hand at 29%, the head at 0, and the body
            // is gone a second later.
            zombie.当前血量 = zombie.初始血量 * 0.5f;
            Play.Do("wait 0.1");
            Assert.Equal(new[] { "路障" }, Drops());
            zombie.当前血量 = zombie.初始血量 * 0.29f;
            Play.Do("wait 0.1");
            Assert.Equal(new[] { "路障", "僵尸手" }, Drops());
            zombie.当前血量 = 0;
            Play.Do("wait 0.1");
            Assert.Contains("僵尸头", Drops());
            Play.Do("wait 1");
            Assert.False(zombie);
            Play.NoErrors();
        }

        [Fact]
        public void ShootersHitTheNearestZombieOfTheirOwnRowAndIceFreezes()
        {
            ToLawn(new[] { "寒冰射手" });
            MainController pea = Plant("豌豆射手", 0, 0);
            MainController ice = Plant("寒冰射手", 0, 2);
            // Row 0 has zombies at x = 8 and x = 12, and only the one at 8, first in the peas'
            // path, takes damage. Row 1 has no shooter, so its zombie is untouched.
            MainController far = Zombie("普通僵尸", 0, 8);
            MainController near = Zombie("普通僵尸", 0, 12);
            MainController other = Zombie("普通僵尸", 1, 2);
            MainController frozen = Zombie("普通僵尸", 2, 10);
            Play.Do("wait 3");
            Assert.True(far.当前血量 < far.初始血量);
            Assert.Equal(near.初始血量, near.当前血量);
            Assert.Equal(other.初始血量, other.当前血量);
            Assert.True(frozen.当前血量 < frozen.初始血量);
            // The frozen zombie carries the ice effect under its first child's second child and
            // moves at half speed, and its renderer's _FillColor is blue.
            Assert.Contains(frozen.transform.GetChild(0).GetChild(1).Cast<Transform>(), t => t.name == "冰冻特效(Clone)");
            Assert.Equal(frozen.初始移动速度 * 0.5f, frozen.当前移动速度);
            var block = new MaterialPropertyBlock();
            frozen.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().GetPropertyBlock(block);
            Assert.Equal(Color.blue, block.GetColor("_FillColor"));
            Play.NoErrors();
        }

        [Fact]
        public void AMineBlastsOnceCherriesAndChompersKillNutsOnlyStandAndOnlyWhoDodgesIsSpared()
        {
            ToLawn(new[] { "土豆雷", "樱桃炸弹", "大嘴花", "高坚果" });
            // The mine is at column 2 row 0 and the chomper at column 2 row 4. The tall nut is at
            // column 2 row 1, where no zombie walks, so it must stay whole.
            MainController mine = Plant("土豆雷", 2, 0);
            MainController chomper = Plant("大嘴花", 2, 4);
            MainController tall = Plant("高坚果", 2, 1);
            // a and a2 walk into the mine from x = 0 and x = 0.5. a, with 当前闪避率 set to 0, must
            // take no damage, while a2 loses exactly the mine's first 初始攻击力 value.
            MainController a = Zombie("普通僵尸", 0, 0);
            MainController a2 = Zombie("普通僵尸", 0, 0.5f);
            a.当前闪避率 = 0; // never hit
            // In row 4, b at x = 4.5 reaches the chomper first and is eaten, while c at x = 9
            // survives.
            MainController b = Zombie("普通僵尸", 4, 4.5f);
            MainController c = Zombie("普通僵尸", 4, 9);
            Play.Do("wait 8");
            Assert.False(mine);
            float blast = Resources.Load<RoleAbility>("RoleAbility/土豆雷").初始攻击力[0];
            Assert.Equal(a.初始血量, a.当前血量);
            Assert.Equal(a2.初始血量 - blast, a2.当前血量);
            a.当前血量 = a2.当前血量 = 0; // before they reach the house
            Assert.False(b);
            Assert.True(c);
            Assert.Equal(tall.初始血量, tall.当前血量);

            // The cherry at column 5 row 2 (x = 2) goes off within 3 s. e in row 2 dies, while d
            // in row 3, with 当前闪避率 at 0, stays whole.
            MainController d = Zombie("普通僵尸", 3, 6);
            MainController e = Zombie("普通僵尸", 2, 6);
            d.当前闪避率 = 0;
            MainController cherry = Plant("樱桃炸弹", 5, 2);
            Play.Do("wait 3");
            Assert.False(cherry);
            Assert.Equal(d.初始血量, d.当前血量);
            Assert.True(e.当前血量 <= 0 || !e);
            Play.NoErrors();
        }

        [Fact]
        public void ACartDrivesAlongItsRowWhenAZombieTouchesIt()
        {
            // The 橙色小推车 prop puts five carts on the lawn.
            ToLawn(new string[0], true, "橙色小推车");
            PVZCar1[] cars = Play.All<PVZCar1>();
            Assert.Equal(5, cars.Length);
            // A zombie at x = -7.5 in row 1 sets off that row's cart. Within 2.2 s the cart passes
            // x = 3 and takes exactly 10 from each zombie it meets, while the other rows' carts
            // stay idle.
            MainController first = Zombie("普通僵尸", 1, -7.5f);
            MainController second = Zombie("普通僵尸", 1, 3);
            Play.Do("wait 2.2");
            PVZCar1 car = cars.Single(c => c.所在行 == 1);
            Assert.True(car.driving);
            Assert.True(car.transform.position.x > 3);
            Assert.Equal(first.初始血量 - 10, first.当前血量);
            Assert.Equal(second.初始血量 - 10, second.当前血量);
            Assert.All(cars.Where(c => c != car), c => Assert.False(c.driving));
            Play.NoErrors();
        }

        [Fact]
        public void TheFirstWinGrantsTheRewardsAndAZombieAtTheHouseLoses()
        {
            Play.Start();
            PVZLevel level = Resources.Load<PVZLevel>("Level/PVZLevel/Level1");
            // With no normal batches, no first wave and a wave time of 0.5 s, level 1 ends in a
            // win within 2 s.
            level.normal1.Clear();
            level.wave1.Clear();
            level.waveTime[0] = 0.5f;
            Play.Do("load PVZLevel", "click 第1关", "click StartGame", "wait 2");
            Assert.Equal("游戏胜利", Play.Obj("EndText").GetComponent<Text>().text);
            Assert.Equal(new[] { "金币50", "关卡2" }, UnityEngine.Engine.SceneObjects().Where(g => g.name == "nameText").Select(g => g.GetComponent<Text>().text));
            Assert.Equal(50, MenuController.Instance.Money);
            Play.Do("load PVZLevel");
            // The reward unlocks level 2, which shows white in the picker.
            Assert.Equal(Color.white, Play.All<PVZLevelChooseCardController>()[1].GetComponent<Image>().color);

            // A repeat win grants nothing: no reward list appears and the money stays at 50.
            Play.Do("click 第1关", "click StartGame", "wait 2");
            Assert.Equal("游戏胜利", Play.Obj("EndText").GetComponent<Text>().text);
            Assert.False(Play.Obj("奖励列表").activeSelf);
            Assert.Equal(50, MenuController.Instance.Money);

            // With the spawner idle, a zombie placed at x = -9 in row 3 reaches the house, ends
            // the level as lost and stops time.
            level.waveTime[0] = 1000;
            Play.Do("load PVZLevel", "click 第1关", "click StartGame");
            Zombie("普通僵尸", 3, -9);
            Play.Do("wait 3");
            Assert.Equal("游戏失败", Play.Obj("EndText").GetComponent<Text>().text);
            Assert.Equal(0f, Time.timeScale);
            Play.NoErrors();
        }

        [Fact]
        public void AZombieDyingElsewhereLeavesCellZeroTaken()
        {
            ToLawn(new string[0]);
            Plant("豌豆射手", 0, 0);
            // A zombie killed in row 3 must not free cell 0, so a second peashooter tapped onto
            // cell 0 later is refused.
            Zombie("普通僵尸", 3, 8).当前血量 = 0;
            Play.Do("wait 1.5");
            Assert.True(GridManager.instance.GridList[0].HavePlant);
            Play.Do("wait 3", "click 豌豆射手", "tap -8 -4", "wait 0.1");
            Assert.Single(Team("红队"));
            Play.NoErrors();
        }
    }
}
