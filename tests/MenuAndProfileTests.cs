/*
 * Checks the starter profile that the first start writes and a later start reads back. It also
 * checks the menu buttons that switch scenes, pause, change the time scale and quit. Profile
 * checks go through MenuController.Instance and the es3 file in the save folder.
 */
using System.IO;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuAndProfileTests
    {
        [Fact]
        public void FirstStartWritesTheStarterProfileAndALaterStartLoadsIt()
        {
            string dir = Play.Start();
            string file = Path.Combine(dir, "Game/Player/PlayerConf.es3");
            Assert.True(File.Exists(file));
            PlayerConf p = MenuController.Instance.playerconf;
            Assert.Equal("Player", p.playerName);
            Assert.Equal(new[] { "土匪", "豌豆射手", "向日葵" }, p.RoleList);
            Assert.Equal(new[] { 1 }, p.ASLevelList);
            Assert.Equal(new[] { 1 }, p.PVZLevelList);
            Assert.Equal(0, MenuController.Instance.Money);

            MenuController.Instance.SavePlayerMoney(30);
            MenuController.Instance.AddSavePlayerPVZLevel(2);
            // Adding a role the player already owns must leave the file exactly as it was.
            string saved = File.ReadAllText(file);
            MenuController.Instance.AddSavePlayerRole("土匪");
            Assert.Equal(saved, File.ReadAllText(file));

            // Restarting on the same folder must load the saved money and level list instead of
            // writing a new starter profile.
            Host.Start(dir);
            Assert.Equal(30, MenuController.Instance.Money);
            Assert.Equal(new[] { 1, 2 }, MenuController.Instance.playerconf.PVZLevelList);
            Play.NoErrors();
        }

        [Fact]
        public void MenuButtonsLoadScenesPauseAndSetTheSpeed()
        {
            Play.Start();
            Play.Do("click 开始游戏");
            Assert.Equal("ASLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            Play.Do("click 暂停");
            Assert.True(Play.Obj("暂停菜单").activeSelf);
            // While paused, a 1 s wait leaves Time.time unchanged.
            float time = Time.time;
            Play.Do("wait 1");
            Assert.Equal(time, Time.time);

            Play.Do("click 继续", "wait 1");
            Assert.False(Play.Obj("暂停菜单").activeSelf);
            // The upper bound allows for the last frame step overshooting the 1 s wait.
            Assert.InRange(Time.time, time + 1f, time + 1.03f);

            Play.Do("click x0.5");
            Assert.Equal(0.5f, Time.timeScale);

            Play.Do("click 返回PVZ");
            Assert.Equal("PVZLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // Going to the main menu from the pause menu restores a time scale of 1 after the x0.5
            // setting.
            Play.Do("click 暂停", "click 主菜单");
            Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal(1f, Time.timeScale);

            Play.Do("click 退出");
            Assert.True(Host.Quit);
            Play.NoErrors();
        }
    }
}
