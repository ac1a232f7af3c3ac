/*
 * Drives level 1 of the lane game through Play's text commands and checks the level picker, the
 * plant bar, planting, sun and the shovel. Each test starts a fresh host, usually through ToPVZ,
 * then acts with clicks, taps in world units and waits in seconds. It reads results back from the
 * SunManager, GridManager and PVZGameManager singletons. Taps at (-7.5, -3.5) or (-8, -3.5)
 * resolve to cell 0 of GridManager.GridList.
 */
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LaneDefenceTests
    {
        /// <summary>
        /// Plants are the active MainController units tagged "红队"; the zombies in these tests carry
        /// "蓝队".
        /// </summary>
        static MainController[] Plants() => Play.All<MainController>().Where(u => u.tag == "红队").ToArray();
        static int Sun => SunManager.instance.sunNum;

        /// <summary>The PVZ scene of level 1, reached through the level picker, owning the given extra plants.</summary>
        static void ToPVZ(params string[] plants)
        {
            Play.Start();
            // Roles are added to the save before the picker loads, so their choose cards exist
            // when level 1 opens.
            foreach (string p in plants) MenuController.Instance.AddSavePlayerRole(p);
            Play.Do("load PVZLevel", "click 第1关");
        }

        [Fact]
        public void ThePickerListsEnabledLevelsInOrderAndOpensOnlyUnlockedOnes()
        {
            Play.Start();
            Play.Do("load PVZLevel");
            PVZLevelChooseCardController[] cards = Play.All<PVZLevelChooseCardController>();
            Assert.Equal(new[] { "第1关", "第2关" }, cards.Select(c => c.levelName.text));
            // Gray marks the locked second level, and clicking it must leave the picker scene
            // active.
            Assert.Equal(Color.gray, cards[1].GetComponent<Image>().color);
            Play.Do("click 第2关");
            Assert.Equal("PVZLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            // Unlocking level 2 in the save and reloading the picker makes the same click open the
            // PVZ scene at level 2.
            MenuController.Instance.AddSavePlayerPVZLevel(2);
            Play.Do("load PVZLevel", "click 第2关");
            Assert.Equal("PVZ", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal(2, PVZGameManager.Instance.level.level);
            Play.NoErrors();
        }

        [Fact]
        public void ChosenPlantsFillTheBarOnceEachUpToNine()
        {
            ToPVZ(GameAssets.Plants);
            Assert.Equal(10, Play.All<PlantChooseCardController>().Length);
            Assert.Equal(new[] { "普通僵尸", "路障僵尸", "铁桶僵尸" }, Play.All<ZombieChooseCardController>().Select(c => c.Picture.sprite.name));
            // Selecting all ten cards and then the first one again tests both the cap and
            // duplicates: the bar ends with nine cards, not ten or eleven.
            foreach (PlantChooseCardController c in Play.All<PlantChooseCardController>()) c.PlantSelected();
            Play.All<PlantChooseCardController>()[0].PlantSelected();
            Play.Do("wait 0.1");
            Assert.Equal(9, Play.All<PVZCardController>().Length);

            // Bar cards are clicked by their 1-based position in Host.Shown(). Clicking one takes
            // it off the bar, which leaves eight.
            Play.Do("click " + (Host.Shown().IndexOf(Play.All<PVZCardController>()[0].Picture.gameObject) + 1));
            Assert.Equal(8, Play.All<PVZCardController>().Length);
            Play.Do("click StartGame");
            Assert.False(Play.Obj("SV").activeSelf);
            Play.NoErrors();
        }

        [Fact]
        public void PlantingCostsSunCoolsTheCardAndNeedsAFreeCell()
        {
            ToPVZ();
            Play.Do("click 向日葵", "click 豌豆射手", "click StartGame", "wait 0.1");
            // The level starts with 50 sun. The sunflower then costs 25, and with 25 left the
            // peashooter card cannot be placed.
            Assert.Equal(50, Sun);
            Play.Do("click 向日葵", "tap -7.5 -3.5", "wait 0.1");
            MainController flower = Plants().Single();
            Assert.Equal(GridManager.instance.GridList[0].Position, flower.transform.position);
            Assert.True(GridManager.instance.GridList[0].HavePlant);
            Assert.Equal(25, Sun);
            Assert.False(Play.All<PVZCardController>().Single(c => c.roleName == "豌豆射手").CanPlace);

            // With 200 sun the sunflower card is still refused, so the block comes from something
            // other than cost, and the tap at (-5.5, -3.5) plants nothing.
            SunManager.instance.sunNum = 200;
            Play.Do("wait 0.1");
            Assert.False(Play.All<PVZCardController>().Single(c => c.roleName == "向日葵").CanPlace);
            Play.Do("click 向日葵", "tap -5.5 -3.5", "wait 0.1");
            Assert.Single(Plants());

            // Planting on the occupied cell 0 and tapping (14, 0) off the lawn both fail and keep
            // the card selected. The next tap on a free cell plants it, leaving 200 - 50 = 150.
            Play.Do("click 豌豆射手", "tap -7.5 -3.5", "tap 14 0", "wait 0.1");
            Assert.Single(Plants());
            Play.Do("tap -5.5 -1.5", "wait 0.1");
            Assert.Equal(2, Plants().Length);
            Assert.Equal(150, Sun);
            Play.NoErrors();
        }

        [Fact]
        public void SunflowersMakeSunThatATapCollectsOrThatFades()
        {
            ToPVZ();
            Play.Do("click 向日葵", "click StartGame", "click 向日葵", "tap -7.5 -3.5", "wait 6");
            Sun sun = Play.All<Sun>().Single();
            Vector3 p = sun.transform.position;
            int before = Sun;
            // After 6 s one sun exists. Tapping its position adds 25, and 2 s later the sun is
            // gone.
            Play.Do($"tap {p.x} {p.y}", "wait 2");
            Assert.Equal(before + 25, Sun);
            Assert.Empty(Play.All<Sun>());
            Play.Do("wait 4");
            Assert.Single(Play.All<Sun>());
            // The shovel removes the sunflower so no new sun comes, and the sun made in the last 4
            // s must fade by itself within 5.5 s.
            Play.Do("click 铲子", "tap -8 -3", "wait 5.5");
            Assert.Empty(Play.All<Sun>());
            Play.NoErrors();
        }

        [Fact]
        public void TheShovelRemovesAPlantAndFreesItsCell()
        {
            ToPVZ();
            Play.Do("click 向日葵", "click StartGame", "click 向日葵", "tap -7.5 -3.5", "wait 0.1");
            Play.Do("click 铲子", "tap -8 -3.5", "wait 0.1");
            Assert.Empty(Plants());
            Assert.False(GridManager.instance.GridList[0].HavePlant);

            // By 6 s level 1 has sent one zombie. A tap one unit above it does nothing in the
            // default mode but destroys it once PVZGameMode is "SandBox". Its position is read
            // again because it walks in between.
            Play.Do("wait 6");
            MainController zombie = Play.All<MainController>().Single(u => u.tag == "蓝队");
            Vector3 z = zombie.transform.position;
            Play.Do($"tap {z.x} {z.y + 1}", "wait 0.1");
            // Unity's bool conversion of an Object is false once the object is destroyed, and
            // these asserts rely on that.
            Assert.True(zombie);
            PVZGameManager.Instance.PVZGameMode = "SandBox";
            z = zombie.transform.position;
            Play.Do($"tap {z.x} {z.y + 1}", "wait 0.1");
            Assert.False(zombie);
            Play.NoErrors();
        }
    }
}
