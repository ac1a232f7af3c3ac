/*
 * Drives the game through scripted commands (scene loads, clicks, ground taps, input axes, mouse
 * buttons and timed waits) and then checks the resulting scene objects. One test loads the 图鉴
 * scene and expects each unit type shown once and standing still. Another places a unit on the
 * battle level and checks arrow-key panning, right-drag orbiting and wheel zoom of the camera rig.
 * The third builds objects directly to check save-file lookup, an arcing jump and a uniform Bezier
 * move. Each test begins with Play.Start and ends with Play.NoErrors.
 */
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using util;
using Xunit;

namespace Tests
{
    public class CatalogueAndCameraTests
    {
        [Fact]
        public void TheCatalogueShowsEveryUnitStillWithItsText()
        {
            Play.Start();
            Play.Do("load 图鉴");
            MainController[] units = UnityEngine.Engine.SceneObjects().Select(g => g.GetComponent<MainController>()).Where(u => u != null).ToArray();
            // The order matters: the catalogue's units, in scene order, must match UnitTypes one
            // for one by role name.
            Assert.Equal(GameAssets.UnitTypes.Select(t => t.Name), units.Select(u => u.role.roleName));
            Vector3[] before = units.Select(u => u.transform.position).ToArray();
            Play.Do("wait 3");
            // Positions are compared exactly after three seconds, so any drift at all, even from
            // gravity or idle motion, fails the test.
            Assert.Equal(before, units.Select(u => u.transform.position));
            Assert.All(units, u => Assert.False(u.transform.GetChild(1).gameObject.activeSelf));
            // The whole quoted line must appear in the host's text dump, so both the unit name and
            // its description text are checked.
            Assert.Contains("\"土匪: 土匪：图鉴介绍（占位）\"", Host.Look());
            Play.NoErrors();
        }

        [Fact]
        public void ArrowsMoveTheFieldCameraTheMouseOrbitsAndTheWheelZooms()
        {
            Play.Start();
            Play.Do("click 开始游戏", "click 土匪", "tap -5 0", "wait 0.1");
            Transform roate = Play.Obj("RoateCamera").transform, cam = Camera.main.transform;
            Play.Do("axis Horizontal 1", "wait 1", "axis Horizontal 0");
            // One second of Horizontal at 1 must leave the rig's x between 12.5 and 13.5.
            Assert.InRange(roate.position.x, 12.5f, 13.5f);
            Play.Do("hold right", "axis Mouse X 1", "wait 1", "axis Mouse X 0", "release right", "wait 2");
            // The precision argument rounds to that many decimals: yaw must be 200 to the nearest
            // degree, and the camera-to-rig distance 30 to one decimal, after the two-second
            // settle.
            Assert.Equal(200, cam.eulerAngles.y, 0);
            Assert.Equal(30, (cam.position - roate.position).magnitude, 1);
            Play.Do("axis Mouse ScrollWheel 1", "wait 3");
            // After three seconds of scroll input at 1, the camera must sit 2 units from the rig,
            // to one decimal.
            Assert.Equal(2, (cam.position - roate.position).magnitude, 1);
            Transform bar = UnityEngine.Engine.SceneObjects().First(g => g.name == "角色UI栏").transform.GetChild(0);
            // The first child of the unit bar must carry exactly the camera's rotation.
            Assert.Equal(cam.rotation, bar.rotation);
            Assert.Contains("camera pos=", Host.Look());

            Play.NoErrors();
        }

        [Fact]
        public void SaveFilesMoveTestArcsAndUniformBezierMotionArrive()
        {
            string dir = Play.Start();
            EasySave save = null, mover = null;
            MoveTest arc = null;
            UnityEngine.Engine.Build(() =>
            {
                save = new GameObject("EasySave").AddComponent<EasySave>();
                arc = new GameObject("Mover").AddComponent<MoveTest>();
                arc.jumpFrom = new GameObject("From");
                arc.jumpTo = new GameObject("To");
                arc.jumpTo.transform.position = new Vector3(10, 0, 0);
                // A second EasySave component serves only as something whose transform the Bezier
                // call can move.
                mover = new GameObject("Bezier").AddComponent<EasySave>();
            });
            // Only the player config path is expected to exist; any other name under the same
            // folder must report no save data.
            Assert.True(save.HasGameSaveData("Game/Player/PlayerConf.es3"));
            Assert.False(save.HasGameSaveData("Game/Player/Other.es3"));

            Play.Do("wait 2.5");
            Assert.True(arc.transform.position.y > 5);
            Play.Do("wait 3");
            Vector3 end = arc.transform.position;
            // Vector2.Distance takes the positions as Vector2, dropping z, so only x and y must
            // come within 0.5 of (10, 0).
            Assert.True(Vector2.Distance(end, new Vector2(10, 0)) < 0.5f);
            Play.Do("wait 1");
            // An exact match one second later shows the mover stops once it arrives.
            Assert.Equal(end, arc.transform.position);

            BezierCurve.DoUniformMotion(mover, new Vector3(4, 0, 2), Vector3.up, 2, 1f);
            Play.Do("wait 0.5");
            // Midway the mover must be above y = 0, so the path bows upward rather than running
            // straight to its end.
            Assert.True(mover.transform.position.y > 0);
            Play.Do("wait 0.6");
            // After 1.1 seconds in total the mover must be exactly at the target, with no leftover
            // offset.
            Assert.Equal(new Vector3(4, 0, 2), mover.transform.position);
            Play.NoErrors();
        }
    }
}
