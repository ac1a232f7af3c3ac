/*
 * Plays the battle level reached by clicking 开始游戏: a test clicks a unit card, taps ground
 * positions to place units (negative x lands on 红队, positive x on 蓝队), starts the fight and then
 * waits or steps frames. The checks cover team counts and budgets, deleting with a refund, the
 * card list, the winner screen, and per-kind behaviour such as area blasts, closing to range, the
 * chomper's pause between bites, summoning, healing and buffs. Units reads the live scene each
 * time, so dead or removed units drop out of later calls.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FreeBattleTests
    {
        /// <summary>
        /// Skips inactive objects and matches the team against the GameObject tag; a null team
        /// returns every active unit of both sides.
        /// </summary>
        static MainController[] Units(string team = null) =>
            UnityEngine.Engine.SceneObjects().Select(g => g.GetComponent<MainController>())
                .Where(u => u != null && u.gameObject.activeInHierarchy && (team == null || u.tag == team)).ToArray();


        static void ToASLevel()
        {
            // Restarts the game each time, so the loops below begin every pass on a fresh level.
            Play.Start();
            Play.Do("click 开始游戏");
        }

        [Fact]
        public void TeamsPlacedByCardsAndTapsFightToAWinner()
        {
            ToASLevel();
            // A card stays selected across taps: two taps after 土匪 place two units. Three taps at
            // negative x and two at positive x give the 3 and 2 counts checked next.
            Play.Do("click 土匪", "tap -5 0", "tap -5 3", "click 豌豆射手", "tap -8 1", "click 锤兵", "tap 5 0", "click 松鼠射手", "tap 8 2", "wait 0.1");
            Assert.Equal("3", Play.Text("红队人数"));
            Assert.Equal("2", Play.Text("蓝队人数"));
            Play.Do("click StartGame");
            Assert.False(Play.Obj("Sv").activeSelf);
            Assert.False(Play.Obj("关卡管理按钮").activeSelf);
            // Polls once per simulated second for up to 60 seconds until the end screen shows.
            for (int i = 0; i < 60 && !Play.Obj("EndUI").activeSelf; i++) Play.Do("wait 1");
            Assert.True(Play.Obj("EndUI").activeSelf);
            string winner = Play.Obj("EndText").GetComponent<UnityEngine.UI.Text>().text;
            Assert.Contains(winner, new[] { "红队胜利", "蓝队胜利" });
            Assert.Empty(Units(winner == "红队胜利" ? "蓝队" : "红队"));
            // A timeScale of 0 means game time no longer advances once a winner is shown.
            Assert.Equal(0f, Time.timeScale);
            Play.NoErrors();
        }

        [Fact]
        public void PlacementKeepsToSideCountAndBudgetAndDeleteRefunds()
        {
            ToASLevel();
            AllStarGameManager gm = AllStarGameManager.Instance;
            int price = Resources.Load<RoleAbility>("RoleAbility/土匪").价格;
            gm.红队最大人数 = 2;
            gm.蓝队最大价格 = price;
            // With 红队 capped at 2 units and 蓝队's budget at one 土匪 price, three red taps yield 2
            // units and two blue taps yield 1; totals then read 2 × price and price.
            Play.Do("click 土匪", "tap -5 0", "tap -5 3", "tap -5 6", "tap 5 0", "tap 5 3", "wait 0.1");
            Assert.Equal(2, Units("红队").Length);
            Assert.Single(Units("蓝队"));
            // The one accepted blue unit must sit at x ≥ 0, on its own side.
            Assert.True(Units("蓝队")[0].transform.position.x >= 0);
            Assert.Equal((2 * price).ToString(), Play.Text("红队价格"));
            Assert.Equal(price.ToString(), Play.Text("蓝队价格"));

            Play.Do("click 删除按钮");
            // Delete mode is shown by tinting the delete button green.
            Assert.Equal(Color.green, Play.Obj("删除按钮").GetComponent<UnityEngine.UI.Image>().color);
            Play.Do("tap -5 0", "wait 0.1");
            Assert.Single(Units("红队"));
            // Removing one of the two red units brings the red total from 2 × price back to price.
            Assert.Equal(price.ToString(), Play.Text("红队价格"));
            Play.NoErrors();
        }

        [Fact]
        public void CardsListEveryEnabledRoleCheapestFirstWithItsRank()
        {
            ToASLevel();
            CardController[] cards = UnityEngine.Engine.SceneObjects().Select(g => g.GetComponent<CardController>()).Where(c => c != null).ToArray();
            Assert.Equal(GameAssets.UnitTypes.Length, cards.Length);
            int[] prices = cards.Select(c => int.Parse(c.Price.text)).ToArray();
            // The card prices, in scene order, must already be in ascending order.
            Assert.Equal(prices.OrderBy(p => p), prices);
            foreach (CardController c in cards)
            {
                Assert.Equal(c.role.roleName, c.Picture.sprite.name);
                // Cards with rank 无等级 hide their rank object; the others show a sprite named after
                // the rank.
                if (c.role.等级 == RoleAbility.Rank.无等级) Assert.False(c.等级.activeSelf);
                else Assert.Equal(c.role.等级.ToString(), c.等级.GetComponent<UnityEngine.UI.Image>().sprite.name);
            }
            Play.Do("click 土匪");
            Assert.Equal("土匪", AllStarGameManager.Instance.选中角色名称);
            Assert.Equal(Color.green, cards.Single(c => c.role.roleName == "土匪").GetComponent<UnityEngine.UI.Image>().color);
        }

        /// <summary>An area hit (the mine's ground blast, the cherry's anti-air one) spares only the target that dodges.</summary>
        [Fact]
        public void AnAreaHitSparesOnlyTheTargetThatDodges()
        {
            foreach (string name in new[] { "土豆雷", "樱桃炸弹" })
            {
                ToASLevel();
                Play.Do("click " + name, "tap -2 0", "click 坚果墙", "tap 2 0", "tap 2 1", "wait 0.1");
                MainController[] walls = Units("蓝队");
                walls[0].当前闪避率 = 0; // never hit
                Play.Do("click StartGame", "wait 8");
                Assert.Equal(walls[0].初始血量, walls[0].当前血量);
                // A wall that is gone tests false as a bool, so it counts as hit just like a
                // damaged one; the unit name labels a failure.
                Assert.True(!walls[1] || walls[1].当前血量 < walls[1].初始血量, name);
            }
        }

        /// <summary>Units whose skill checks their first range close to it, though their second range is longer.</summary>
        [Fact]
        public void RangedUnitsCloseToTheRangeTheirSkillChecks()
        {
            foreach (string name in new[] { "妙蛙粽子", "孙悟空", "小小怪", "手枪兵", "步枪兵", "火枪手" })
            {
                ToASLevel();
                // The two units stand 18 apart (x = −9 and 9), beyond the first range of 8, so the
                // wall is hurt only if the attacker closes to that range.
                Resources.Load<RoleAbility>("RoleAbility/" + name).初始攻击范围 = new[] { 8f, 20f };
                Play.Do("click " + name, "tap -9 0", "click 坚果墙", "tap 9 0", "wait 0.1");
                MainController wall = Units("蓝队").Single();
                Play.Do("click StartGame", "wait 8");
                Assert.True(!wall || wall.当前血量 < wall.初始血量, name);
            }
        }

        [Fact]
        public void AChomperTakesNoNewBiteTheRoundItsMealEnds()
        {
            ToASLevel();
            Play.Do("click 大嘴花", "tap -2 0", "click 坚果墙", "tap 2 0", "tap 2 1", "wait 0.1");
            大嘴花 chomper = (大嘴花)Units("红队").Single();
            MainController[] walls = Units("蓝队");
            Play.Do("click StartGame");
            bool rested = false;
            // Steps single frames for up to 8 s of simulated time, stopping as soon as the second
            // wall is gone.
            for (float t = 0; t < 8 && walls[1]; t += Host.FrameTime)
            {
                Host.Frame();
                // Records any frame where the first wall is gone, the second still stands and the
                // chomper is not eating, which is the pause this test requires.
                rested |= !walls[0] && walls[1] && !chomper.eating;
            }
            Assert.False(walls[1]);
            Assert.True(rested);
        }

        /// <summary>
        /// Kinds whose fight must raise the total unit count.
        /// </summary>
        static readonly string[] Summoners = { "汤米", "阿尼亚", "沙王", "小小怪", "孙悟空" };
        static readonly string[] Walls = { "坚果墙", "高坚果" };

        /// <summary>Each kind, red, faces a blue 坚果墙 with a hurt red 坚果墙 beside it (walls never attack);
        /// a summoner's summons hit it too, and the mine blasts once.</summary>
        [Fact]
        public void EveryUnitKindDoesWhatItsClassDoes()
        {
            foreach (System.Type type in GameAssets.UnitTypes)
            {
                string name = type.Name;
                ToASLevel();
                // The card is still 坚果墙 for the last tap; at x = −3 it lands on 红队 and becomes the
                // ally, while the tap at x = 2 gives the only blue unit.
                Play.Do("click " + name, "tap -2 0", "click 坚果墙", "tap 2 0", "tap -3 2", "wait 0.1");
                MainController unit = Units("红队").First(u => u.GetType() == type);
                MainController ally = Units("红队").First(u => u != unit);
                MainController enemy = Units("蓝队").Single();
                Play.Do("click StartGame", "wait 0.1");
                // The ally is hurt only after the start, so a healer (向日葵) must lift it above 50
                // during the next 8 seconds.
                ally.当前血量 = 50;
                // The count is taken after the start, so only units that appear during the fight
                // make a summoner pass.
                int before = Units().Length;
                Play.Do("wait 8");
                string what = name + ": " + (enemy ? enemy.当前血量.ToString() : "dead");
                if (Summoners.Contains(name)) Assert.True(Units().Length > before, what);
                if (name == "向日葵") Assert.True(ally.当前血量 > 50, what);
                else if (name == "能量之标")
                    Assert.Contains(ally.transform.GetChild(0).GetChild(1).Cast<Transform>(), t => t.name == "攻击力增益特效(Clone)");
                else if (Walls.Contains(name)) Assert.Equal(enemy.初始血量, enemy.当前血量);
                else if (name == "土豆雷") Assert.Equal(enemy.初始血量 - unit.role.初始攻击力[0], enemy.当前血量);
                else Assert.True(!enemy || enemy.当前血量 < enemy.初始血量, what);
                // Checked on every pass, so an exception from any single kind fails with that
                // kind's name and the enemy's state.
                Assert.True(UnityEngine.Engine.ExceptionCount == 0, what);
            }
        }
    }
}
