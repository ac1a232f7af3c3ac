// The free-battle scene (ASLevel): the field, the cameras, the card list, the team texts, the
// level editor panel and the end, tip (with its close button) and reward panels.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>GameManager and AudioManager (with its AudioSource).</summary>
        static void Managers()
        {
            // The AudioSource is added before AudioManager, so it is already on the object when
            // the AudioManager component is attached.
            Ui.Add<GameManager>("GameManager");
            GameObject audio = Ui.Obj("AudioManager");
            audio.AddComponent<AudioSource>();
            audio.AddComponent<AudioManager>();
        }

        /// <summary>The end panel, the tip panel, the reward list and the coin text of MenuController.</summary>
        static void EndPanels(MenuController mc, Transform canvas)
        {
            // All three panels start inactive, and their texts are children, so hiding a panel
            // hides its text too. MoneyText sits straight on the canvas, so it stays visible.
            // BuildPVZ reuses this same layout.
            mc.EndUI = Ui.Panel("EndUI", canvas, false);
            mc.EndText = Ui.Text("EndText", mc.EndUI.transform);
            mc.提示 = Ui.Panel("提示", canvas, false);
            mc.提示Text = Ui.Text("提示Text", mc.提示.transform);
            mc.奖励列表 = Ui.Panel("奖励列表", canvas, false);
            mc.奖励列表SV = Ui.Obj("奖励列表SV", mc.奖励列表.transform);
            mc.MoneyText = Ui.Text("MoneyText", canvas);
        }

        /// <summary>
        /// Order matters: AllStarGameManager is created before any button that names one of its
        /// methods, because forming a delegate from gm.DeleteRoleObj on a null gm would throw
        /// NullReferenceException.
        /// </summary>
        static void BuildASLevel()
        {
            var (mc, canvas) = Common("全战");
            Managers();
            GameObject roate = Ui.Obj("RoateCamera");
            roate.AddComponent<RoateCamera>();
            // Looking down on the field at CameraMovement's pitch limit (50°) and distance (30).
            Quaternion look = Quaternion.Euler(50, 0, 0);
            // Rotating the back vector (0,0,-30) by 50° of pitch gives a local position of about
            // (0, 23.0, -19.3). With the same rotation, the camera sits above and behind the
            // RoateCamera pivot at the origin and faces it from 30 units away.
            GameObject cam = Ui.Obj("Main Camera", roate.transform, look * new Vector3(0, 0, -30));
            cam.transform.rotation = look;
            cam.tag = "MainCamera";
            mc.主摄像机 = cam.AddComponent<Camera>();
            // The target is the pivot the camera is parented to, not the camera itself.
            cam.AddComponent<CameraMovement>().target = roate.transform;
            mc.旋转摄像机 = roate;
            Ui.Obj("Role");
            Ui.Obj("Others");
            // The box is centred at y = -0.5 and is 1 high, so its top face is y = 0. It spans x
            // from -30 to 30 and z from -20 to 20, which covers level positions such as (6,0,0)
            // and (8,0,3).
            Ui.Obj("Ground", null, new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(60, 1, 40);
            EndPanels(mc, canvas);

            GameObject managerObj = Ui.Obj("AllStarGameManager");
            AllStarGameManager gm = managerObj.AddComponent<AllStarGameManager>();
            // Nothing here keeps a reference to these eight texts; they exist only under their
            // names on the canvas.
            foreach (string t in new[] { "红队人数", "蓝队人数", "红队价格", "蓝队价格", "红队最大人数", "蓝队最大人数", "红队最大价格", "蓝队最大价格" })
                Ui.Text(t, canvas);
            Ui.Button("删除按钮", canvas, gm.DeleteRoleObj);
            Ui.Button("StartGame", canvas, gm.StartGame);

            gm.关卡编辑界面 = Ui.Panel("关卡编辑界面", canvas, false);
            // The panel is copied into a local so the open and close lambdas below refer to this
            // panel object.
            GameObject editor = gm.关卡编辑界面;
            gm.关卡管理按钮 = Ui.Button("关卡管理按钮", canvas, () => gm.OpenUI(editor));
            gm.LevelName = Ui.Text("LevelName", editor.transform);
            gm.MaxPrice = Ui.Text("MaxPrice", editor.transform);
            gm.MaxRoleNum = Ui.Text("MaxRoleNum", editor.transform);
            gm.DD = Ui.Add<Dropdown>("DD", editor.transform);
            gm.DD.captionText = Ui.Text("DDCaption", gm.DD.transform);
            // The listener ignores the new index i and just calls ChooseLevel.
            gm.DD.onValueChanged.AddListener(i => gm.ChooseLevel());
            Ui.Button("保存", editor.transform, gm.SaveLevel);
            Ui.Button("读取", editor.transform, gm.LoadLevel);
            Ui.Button("删除存档", editor.transform, gm.DeleteLevel);
            Ui.Button("关闭", editor.transform, () => gm.CloseUI(editor));
            GameObject tip = mc.提示;
            // The close button is a child of the tip panel, so it shows only while the tip panel
            // is active.
            Ui.Button("关闭提示", tip.transform, () => gm.CloseUI(tip));

            // The same Sv object is given both to the game manager and to the ScrollView that
            // fills SvContent.
            GameObject sv = Ui.Obj("Sv", canvas);
            gm.Sv = sv;
            ScrollView list = sv.AddComponent<ScrollView>();
            list.Sv = sv;
            list.SvContent = Ui.Obj("SvContent", sv.transform);
            // ASCard is filled in by GameAssets.Register. Host.Start runs Register before loading
            // any scene, so the value is set by the time this line runs.
            list.Card = GameAssets.ASCard;
            GameMenu(canvas);
        }
    }
}
