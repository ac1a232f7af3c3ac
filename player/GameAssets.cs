// The game's assets, built in code under the Resources paths the scripts load, in their plainest
// working form with blank placeholder art and sounds.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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
                Units();
                Cards();
                Resources.Load<AudioConf>("GameConf/AudioConf").Sun = 阳光;
            }
            finally { UnityEngine.Engine.CreatingAssets = false; }
        }

        static T Asset<T>(string path) where T : ScriptableObject
        {
            T a = ScriptableObject.CreateInstance<T>();
            Resources.Register(path, a);
            return a;
        }

        /// <summary>Card prefabs that scenes hand to their lists.</summary>
        public static GameObject ASCard;

        static void Cards()
        {
            ASCard = new GameObject("Card");
            ASCard.AddComponent<Image>();
            CardController card = ASCard.AddComponent<CardController>();
            card.Picture = Ui.Image("Picture", ASCard.transform);
            card.Price = Ui.Text("Price", ASCard.transform);
            card.等级 = Ui.Image("等级", ASCard.transform).gameObject;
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

            GameManagerConf gm = Asset<GameManagerConf>("GameConf/GameManagerConf");
            gm.ASGameMode = "SandBox";
            gm.PVZGameMode = "Level";

            Asset<PlayerConf>("PlayerConf/PlayerConf");
        }
    }
}
