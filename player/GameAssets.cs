// The game's assets, built in code under the Resources paths the scripts load, in their plainest
// working form with blank placeholder art and sounds.
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public static partial class GameAssets
    {
        /// <summary>
        /// The CreatingAssets flag stays on for the whole build and is cleared in finally, even if
        /// a step throws. Confs runs first because PVZAssets and the last line load assets that
        /// only Confs registers: GameManagerConf and AudioConf.
        /// </summary>
        public static void Register()
        {
            UnityEngine.Engine.CreatingAssets = true;
            try
            {
                Confs();
                Units();
                Cards();
                PVZAssets();
                StoreAssets();
                Resources.Load<AudioConf>("GameConf/AudioConf").Sun = 阳光;
            }
            finally { UnityEngine.Engine.CreatingAssets = false; }
        }

        /// <summary>
        /// The instance is registered under its path before the caller fills it in. A later
        /// Resources.Load of that path gets this same object, including every edit made after
        /// registration.
        /// </summary>
        static T Asset<T>(string path) where T : ScriptableObject
        {
            T a = ScriptableObject.CreateInstance<T>();
            Resources.Register(path, a);
            return a;
        }

        /// <summary>The free-battle mode the GameManagerConf asset holds: SandBox, or Level for its current level.</summary>
        public static string ASGameMode = "SandBox";

        /// <summary>Card prefabs that scenes hand to their lists.</summary>
        public static GameObject ASCard;

        static void Cards()
        {
            CardController card = Ui.Card<CardController>("Card");
            // ASCard is kept only in this static field, while the reward card is registered under
            // a Resources path.
            ASCard = card.gameObject;
            card.Picture = Ui.Image("Picture", ASCard.transform);
            card.Price = Ui.Text("Price", ASCard.transform);
            card.等级 = Ui.Image("等级", ASCard.transform).gameObject;

            RewardCardController rc = Ui.Card<RewardCardController>("RewardCard");
            GameObject reward = rc.gameObject;
            rc.nameText = Ui.Text("nameText", reward.transform);
            rc.img = Ui.Image("img", reward.transform);
            rc.Coin = Ui.Image("Coin", reward.transform, "金币").gameObject;
            // The coin badge on the reward card starts hidden.
            rc.Coin.SetActive(false);
            Resources.Register("Card/CardPrefabs/RewardCard", reward);
        }

        static AudioClip Clip(string name) => AudioClip.Create(name);

        static void Confs()
        {
            GameConf gc = Asset<GameConf>("GameConf/GameConf");
            gc.PropList.Add("橙色小推车");

            AudioConf ac = Asset<AudioConf>("GameConf/AudioConf");
            // Every public AudioClip field gets a blank clip named after the field. A
            // List<AudioClip> field named Foo gets two clips, Foo1 and Foo2. Fields of any other
            // type are left as they are.
            foreach (var f in typeof(AudioConf).GetFields())
            {
                if (f.FieldType == typeof(AudioClip)) f.SetValue(ac, Clip(f.Name));
                else if (f.FieldType == typeof(List<AudioClip>)) f.SetValue(ac, new List<AudioClip> { Clip(f.Name + "1"), Clip(f.Name + "2") });
            }
            ac.EFAudio = new GameObject("EFAudio");
            ac.EFAudio.AddComponent<AudioSource>();

            GameManagerConf gm = Asset<GameManagerConf>("GameConf/GameManagerConf");
            // The mode is copied when Register runs, so Program must set GameAssets.ASGameMode
            // before Host.Start, which it does.
            gm.ASGameMode = ASGameMode;
            gm.PVZGameMode = "Level";
            Asset<AllStarLevel>("Level/TestLevel/TestLevel");
            gm.currASLevel = Asset<AllStarLevel>("Level/AllStarLevel/Level1");
            gm.currASLevel.level = 1;
            gm.currASLevel.levelName = "第一关";
            gm.currASLevel.MaxPrice = 1000;
            gm.currASLevel.MaxRoleNum = 5;
            // These lists are filled in matching order: 土匪 stands at (6,0,0) and 锤兵 at (8,0,3).
            // The rewards pair up as 100 金币, 2 关卡, 1 寒冰射手 and 1 橙色小推车.
            gm.currASLevel.RoleNameList.AddRange(new[] { "土匪", "锤兵" });
            gm.currASLevel.Pos.AddRange(new[] { new Vector3(6, 0, 0), new Vector3(8, 0, 3) });
            gm.currASLevel.rewardRole.AddRange(new[] { "金币", "关卡", "寒冰射手", "橙色小推车" });
            gm.currASLevel.rewardNum.AddRange(new[] { 100, 2, 1, 1 });

            Asset<PlayerConf>("PlayerConf/PlayerConf");
        }
    }
}
