// The lane-defence scenes: the level picker (PVZLevel) and the lawn (PVZ) with its camera, grid,
// sun counter, plant and zombie pickers, planting bar, shovel, zombie spawner and carts.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static void BuildPVZLevel()
        {
            var (mc, canvas) = Common("");
            GameObject sv = Ui.Obj("SVPVZLevelChoose", canvas);
            SVPVZLevelChoose choose = sv.AddComponent<SVPVZLevelChoose>();
            choose.Sv = sv;
            choose.SvContent = Ui.Obj("SvContent", sv.transform);
            choose.Card = GameAssets.PVZLevelCard;
            GameMenu(canvas);
        }

        /// <summary>The lawn: row r lies between y = -5 + 2r and -3 + 2r, columns from x = -9, at z = 0.</summary>
        static void BuildPVZ()
        {
            var (mc, canvas) = Common("PVZ");
            Managers();
            // A camera facing the lawn: screen point (x, y) is lawn point (x, y).
            GameObject cam = Ui.Obj("Main Camera", null, new Vector3(0, 0, -20));
            cam.tag = "MainCamera";
            mc.主摄像机 = cam.AddComponent<Camera>();
            mc.旋转摄像机 = Ui.Obj("RoateCamera", null, new Vector3(0, 0, -30));
            EndPanels(mc, canvas);

            GridManager grid = Ui.Obj("GridManager").AddComponent<GridManager>();
            grid.GridRow = new GameObject[6];
            for (int r = 0; r < 6; r++) grid.GridRow[r] = Ui.Obj("GridRow" + r, grid.transform, new Vector3(-9, -5 + 2 * r, 0));
            Ui.Obj("Lawn", null, new Vector3(0, 0, 2)).AddComponent<BoxCollider>().size = new Vector3(30, 12, 2);
            Ui.Obj("Role");
            Ui.Obj("Others");
            Ui.Obj("SunList");
            Ui.Obj("SunManager").AddComponent<SunManager>();
            Ui.Text("阳光数量", canvas);

            GameObject picker = Ui.Obj("SV", canvas);
            PVZGameManager gm = Ui.Add<PVZGameManager>("PVZGameManager");
            Ui.Obj("RoleList", canvas);
            GameObject svPlant = Ui.Obj("SVPlant", picker.transform);
            SVPlant plants = svPlant.AddComponent<SVPlant>();
            plants.Sv = svPlant;
            plants.SvContent = Ui.Obj("SvContent", svPlant.transform);
            plants.plantChooseCard = GameAssets.PlantChooseCard;
            foreach (string p in GameAssets.Plants) plants.playerRoleList.Add(GameAssets.Prefab(p));
            GameObject svZombie = Ui.Obj("SVZombie", picker.transform);
            SVZombie zombies = svZombie.AddComponent<SVZombie>();
            zombies.Sv = svZombie;
            zombies.SvContent = Ui.Obj("SvContent", svZombie.transform);
            zombies.Card = GameAssets.ZombieCard;
            Ui.Button("StartGame", picker.transform, gm.StartGame);

            ShovelController shovel = Ui.Add<ShovelController>("ShovelController");
            Ui.Button("铲子", canvas, shovel.ShovelObj);

            // Zombies come from the right end of each row; the house is the trigger box at the left.
            PVZZombieController spawner = Ui.Obj("PVZZombieController").AddComponent<PVZZombieController>();
            BoxCollider house = spawner.gameObject.AddComponent<BoxCollider>();
            house.isTrigger = true;
            house.center = new Vector3(-11, 0, 0);
            house.size = new Vector3(1, 10, 2);
            for (int r = 0; r < 5; r++) spawner.ZombieBornPoint.Add(Ui.Obj("ZombieBornPoint" + r, null, new Vector3(12, -4 + 2 * r, 0)));
            PVZCarController cars = Ui.Obj("CarController").AddComponent<PVZCarController>();
            cars.Car = GameAssets.Car;
            GameMenu(canvas);
        }
    }
}
