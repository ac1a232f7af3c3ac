// The scenes in build order, built in code with only the objects, names and inspector fields the
// scripts look up or are given.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        public static readonly string[] BuildOrder = { "Menu", "ASLevel", "PVZLevel", "PVZ", "Store", "图鉴" };

        public static void Build(string name)
        {
            switch (name)
            {
                case "Menu": BuildMenu(); break;
                case "ASLevel": BuildASLevel(); break;
                case "PVZLevel": BuildPVZLevel(); break;
                case "PVZ": BuildPVZ(); break;
                case "Store": BuildStore(); break;
                case "图鉴": Build图鉴(); break;
                default: throw new ArgumentException("no scene named " + name);
            }
        }

        /// <summary>MenuController (with its GameMode), an EventSystem and the UI canvas.</summary>
        static (MenuController, Transform) Common(string gameMode)
        {
            MenuController mc = Ui.Add<MenuController>("MenuController");
            mc.GameMode = gameMode;
            Ui.Add<EventSystem>("EventSystem");
            Transform canvas = Ui.Add<Canvas>("Canvas").transform;
            return (mc, canvas);
        }

        /// <summary>The Menu component and the buttons of every scene after Menu: pause (with its hidden
        /// panel), speed and back buttons.</summary>
        static Menu GameMenu(Transform canvas)
        {
            Menu menu = MenuWithPausePanel(canvas);
            Ui.Button("暂停", canvas, menu.PauseGame);
            Ui.Button("继续", menu.pauseMenu.transform, menu.ResumeGame);
            Ui.Button("重新开始", menu.pauseMenu.transform, menu.RestartGame);
            Ui.Button("主菜单", menu.pauseMenu.transform, menu.BackMainMenu);
            Ui.Button("x0", canvas, menu.GameX0);
            Ui.Button("x0.5", canvas, menu.GameX05);
            Ui.Button("x1", canvas, menu.GameX1);
            Ui.Button("x2", canvas, menu.GameX2);
            Ui.Button("返回全战", canvas, menu.BackASMenu);
            Ui.Button("返回PVZ", canvas, menu.BackPVZMenu);
            return menu;
        }

        /// <summary>The Menu component with its hidden pause panel.</summary>
        static Menu MenuWithPausePanel(Transform canvas)
        {
            Menu menu = Ui.Add<Menu>("Menu", canvas);
            menu.pauseMenu = Ui.Panel("暂停菜单", canvas, false);
            return menu;
        }

        static void BuildMenu()
        {
            var (mc, canvas) = Common("");
            Menu menu = MenuWithPausePanel(canvas);
            Ui.Button("开始游戏", canvas, menu.PlayGame);
            Ui.Button("退出", canvas, menu.QuitGame);
        }

        /// <summary>The catalogue: one of every unit, standing in a row under "Role".</summary>
        static void Build图鉴()
        {
            var (mc, canvas) = Common("图鉴");
            Transform role = Ui.Obj("Role").transform;
            int i = 0;
            foreach (System.Type t in GameAssets.UnitTypes)
                UnityEngine.Object.Instantiate(GameAssets.Prefab(t.Name), new Vector3(-50 + 2 * i++, 0, 0), Quaternion.identity, role);
            GameMenu(canvas);
        }
    }
}
