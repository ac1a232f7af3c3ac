// Test support: each test starts the player's host on a fresh engine with a new save folder.
using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public static class Play
    {
        /// <summary>Starts the game in scene 0 with an empty save folder; returns that folder.</summary>
        public static string Start()
        {
            string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PoolManager.Instance.Clear(); // a fresh process starts with an empty pool
            Host.Start(dir);
            return dir;
        }

        public static void Do(params string[] commands)
        {
            foreach (string c in commands) Assert.Equal("", Host.Run(c));
        }

        public static GameObject Obj(string name) => UnityEngine.Engine.SceneObjects().FirstOrDefault(g => g.name == name);

        /// <summary>The components of type T on active scene objects, in creation order.</summary>
        public static T[] All<T>() => UnityEngine.Engine.SceneObjects().Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();

        public static string Text(string name) => Obj(name).GetComponent<UnityEngine.UI.Text>().text;

        public static void NoErrors() => Assert.Equal(0, UnityEngine.Engine.ExceptionCount);
    }
}
