/*
 * Exercises the AllStar side: the level editor saving, listing, loading and deleting named levels
 * in Game/AllStar/PlayerLevelSave.es3, and the one-time rewards of a won level. Both tests call
 * Player.Host.Start again on the same save folder to check what survives a restart.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LevelTests
    {
        static int Units(string team) => GameObject.FindGameObjectsWithTag(team).Length;

        [Fact]
        public void TheEditorSavesListsLoadsAndDeletesLevels()
        {
            string dir = Play.Start();
            Play.Do("click 开始游戏", "click 关卡管理按钮", "click 读取");
            Assert.Equal("无存档", Play.Text("DDCaption"));
            Assert.Equal("没有存档哦~~", Play.Text("提示Text"));
            // A name alone is refused with a prompt, and no save file is written.
            Play.Do("type LevelName 甲", "click 保存");
            Assert.Equal("请输入完整信息", Play.Text("提示Text"));
            Play.Do("click 关闭提示");
            Assert.False(Play.Obj("提示").activeSelf);
            Assert.False(File.Exists(Path.Combine(dir, "Game/AllStar/PlayerLevelSave.es3")));

            Play.Do("click 锤兵", "tap 5 0", "tap 6 3", "wait 0.1");
            // Two placed 锤兵 units, a price of 300 and a count of 4 make level 甲. Saving 甲 a second
            // time adds no second entry, so the dropdown lists only 甲 and 乙.
            Play.Do("type LevelName 甲", "type MaxPrice 300", "type MaxRoleNum 4", "click 保存");
            Play.Do("click 关卡管理按钮", "type LevelName 甲", "click 保存");
            Play.Do("click 土匪", "tap 7 0", "wait 0.1", "click 关卡管理按钮", "type LevelName 乙", "click 保存");
            Assert.Equal(new[] { "甲", "乙" }, AllStarGameManager.Instance.DD.options.Select(o => o.text));

            // Loading entry 0 brings back the two units under "蓝队" and fills the red side's limits
            // from the saved values.
            Play.Do("click 关卡管理按钮", "pick DD 0", "click 读取", "wait 0.1");
            Assert.Equal(2, Units("蓝队"));
            Assert.Equal("4", Play.Text("红队最大人数"));
            Assert.Equal("300", Play.Text("红队最大价格"));

            // Deleting entry 1 removes both the dropdown option and the 乙 key from the file.
            Play.Do("click 关卡管理按钮", "pick DD 1", "click 删除存档");
            Assert.Equal(new[] { "甲" }, AllStarGameManager.Instance.DD.options.Select(o => o.text));
            Assert.False(ES3.KeyExists("乙", "Game/AllStar/PlayerLevelSave.es3"));

            // After a restart on the same folder, the dropdown opens on the remaining level.
            Player.Host.Start(dir);
            Play.Do("click 开始游戏");
            Assert.Equal("甲", Play.Text("DDCaption"));
            Play.NoErrors();
        }

        static void WinLevel()
        {
            // Places three 豌豆射手 and one 土匪, starts the game, then polls once per simulated second
            // for up to 60 s until EndUI shows.
            Play.Do("click 开始游戏", "click 豌豆射手", "tap -5 0", "tap -5 3", "tap -6 -2", "click 土匪", "tap -3 0", "wait 0.1", "click StartGame");
            for (int i = 0; i < 60 && !Play.Obj("EndUI").activeSelf; i++) Play.Do("wait 1");
            Assert.Equal("游戏胜利", Play.Text("EndText"));
        }

        [Fact]
        public void ALevelWinGrantsEachRewardOnce()
        {
            string dir = Play.Start();
            // The mode lives on a loaded config asset. It is set again after the restart so the
            // second run uses the same mode.
            Resources.Load<GameManagerConf>("GameConf/GameManagerConf").ASGameMode = "Level";
            WinLevel();
            Assert.Equal(new[] { "金币100", "关卡2", "寒冰射手", "橙色小推车" },
                UnityEngine.Engine.SceneObjects().Where(g => g.name == "nameText").Select(g => g.GetComponent<Text>().text));
            PlayerConf p = ES3.Load<PlayerConf>("Player", "Game/Player/PlayerConf.es3");
            Assert.Equal(100, p.Money);
            Assert.Contains(2, p.ASLevelList);
            Assert.Contains(2, p.PVZLevelList);
            Assert.Contains("寒冰射手", p.RoleList);
            Assert.Equal(new[] { "橙色小推车" }, p.PropList);
            Assert.Equal(new[] { 1 }, p.ASCompleteLevelList);

            // A second win on the same save shows no reward list and leaves the money at 100.
            Player.Host.Start(dir);
            Resources.Load<GameManagerConf>("GameConf/GameManagerConf").ASGameMode = "Level";
            WinLevel();
            Assert.False(Play.Obj("奖励列表").activeSelf);
            Assert.Equal(100, ES3.Load<PlayerConf>("Player", "Game/Player/PlayerConf.es3").Money);
            Play.NoErrors();
        }
    }
}
