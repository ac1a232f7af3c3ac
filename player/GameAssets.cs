// The game's assets, built in code under the Resources paths the scripts load, in their plainest
// working form with blank placeholder art and sounds.
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public static partial class GameAssets
    {
        public static void Register()
        {
            UnityEngine.Engine.CreatingAssets = true;
            try
            {
                Confs();
            }
            finally { UnityEngine.Engine.CreatingAssets = false; }
        }

        static T Asset<T>(string path) where T : ScriptableObject
        {
            T a = ScriptableObject.CreateInstance<T>();
            Resources.Register(path, a);
            return a;
        }

        static AudioClip Clip(string name) => AudioClip.Create(name);

        static void Confs()
        {
            GameConf gc = Asset<GameConf>("GameConf/GameConf");
            gc.PropList.Add("橙色小推车");

            AudioConf ac = Asset<AudioConf>("GameConf/AudioConf");
            foreach (var f in typeof(AudioConf).GetFields())
            {
                if (f.FieldType == typeof(AudioClip)) f.SetValue(ac, Clip(f.Name));
                else if (f.FieldType == typeof(List<AudioClip>)) f.SetValue(ac, new List<AudioClip> { Clip(f.Name + "1"), Clip(f.Name + "2") });
            }
            ac.EFAudio = new GameObject("EFAudio");
            ac.EFAudio.AddComponent<AudioSource>();
            ac.Sun = new GameObject("Sun");

            GameManagerConf gm = Asset<GameManagerConf>("GameConf/GameManagerConf");
            gm.ASGameMode = "SandBox";
            gm.PVZGameMode = "Level";

            Asset<PlayerConf>("PlayerConf/PlayerConf");
        }
    }
}
