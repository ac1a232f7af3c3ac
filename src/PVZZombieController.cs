/*
 * Spawns the enemy side of a level from a PVZLevel. A repeating timer drops an ordinary batch
 * every gapTime seconds after startTime. A separate clock fires each scheduled wave once, in
 * order, when it passes that wave's entry in waveTime. Spawned objects are tagged "蓝队", parented
 * here and spread over five lanes. In "Level" mode, reaching the last wave reports success to
 * MenuController, and a "蓝队" collider entering this object's trigger reports failure.
 */
using System.Collections.Generic;
using UnityEngine;
using BribevanServices;
using static BribevanServices.Common;
using UnityEngine.UI;

public class PVZZombieController : MonoBehaviour
{
    public static PVZZombieController Instance;
    public bool 游戏开始 = false, 游戏结束 = false;
    public PVZLevel pvzlevel;
    public GameObject 角色列表物体;
    public List<GameObject> ZombieBornPoint;
    public List<GameObject> ZombieList;

    //波数内参数
    public float CDMax, CDTime, waveTime;
    public int wave;
    List<int> line;

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        //数据初始化
        pvzlevel = PVZGameManager.Instance.level;
        角色列表物体 = GameObject.Find("Role");
        CDTime = pvzlevel.startTime;
        CDMax = pvzlevel.gapTime;
        // waveTime starts at −1, so a wave scheduled at 10 fires 11 s after the game starts. A
        // wave of −1 means no wave has fired yet.
        waveTime = -1;
        wave = -1;
    }

    // Update is called once per frame
    void Update()
    {
        游戏开始 = MenuController.Instance.StartGameBool;
        if (游戏开始 ==true && 游戏结束==false)
        {
            // isSuccess runs before this frame's wave check, so success after the last wave is
            // reported from the next frame on.
            isSuccess();

            waveTime += Time.deltaTime;
            CDTime -= Time.deltaTime;

            // Ordinary batches stop once the last wave has started.
            if (CDTime <= 0 && wave < pvzlevel.waveTime.Count - 1)
            {
                GetZombie(-1);
                CDTime = CDMax;
            }

            GetWaveNum();
        }
    }

    void GetWaveNum()
    {
        for (int i = 0; i < pvzlevel.waveTime.Count; i++)
        {
            // The wave == i − 1 test lets wave i fire only right after wave i − 1, so each wave
            // spawns once and in order. If the clock passes several wave times in one frame, the
            // loop fires them one after another.
            if (waveTime >= pvzlevel.waveTime[i] && wave == i - 1)
            {
                wave = i;
                GetZombie(wave);
            }
        }
    }

    void GenerateZombie(GameObject 当前僵尸)
    {
        // line holds the lanes not yet used in the current batch. The first five spawns take
        // distinct lanes at random, and later ones take any lane from 0 to 4, so ZombieBornPoint
        // needs at least five points. The x offset is a random 0 to 6 units.
        if (line.Count > 0)
        {
            int lineIndex = Random.Range(0, line.Count);
            GameObject zombie = Instantiate(当前僵尸, ZombieBornPoint[line[lineIndex]].transform.position + new Vector3(Random.Range(0, 6f), 0, 0), Quaternion.identity, transform);
            zombie.tag = "蓝队";
            line.Remove(line[lineIndex]);
        }
        else
        {
            GameObject zombie = Instantiate(当前僵尸, ZombieBornPoint[Random.Range(0, 5)].transform.position + new Vector3(Random.Range(0, 6f), 0, 0), Quaternion.identity, transform);
            zombie.tag = "蓝队";
        }
    }

    void GetZombie(int wave)
    {
        // Each batch starts with all five lanes free.
        line = new List<int> { 0, 1, 2, 3, 4 };
        switch (wave)
        {
            case -1:
                for (int i = 0; i < pvzlevel.normal1.Count; i++)
                {
                    // Each row is [RoleList index, min, max]. Adding 1 to the int Random.Range
                    // upper bound makes max inclusive, so [2, 1, 3] spawns one to three of
                    // RoleList[2].
                    int zombieNum = Random.Range((int)pvzlevel.normal1[i][1], (int)pvzlevel.normal1[i][2] + 1);
                    for (int j = 0; j < zombieNum; j++)
                    {
                        GenerateZombie(pvzlevel.RoleList[(int)pvzlevel.normal1[i][0]]);
                    }
                }
                break;


            // Waves 0 to 4 read wave1 to wave5; any other number spawns nothing.
            case 0:
                for (int i = 0; i < pvzlevel.wave1.Count; i++)
                {
                    int zombieNum = Random.Range((int)pvzlevel.wave1[i][1], (int)pvzlevel.wave1[i][2] + 1);
                    for (int j = 0; j < zombieNum; j++)
                    {
                        GenerateZombie(pvzlevel.RoleList[(int)pvzlevel.wave1[i][0]]);
                    }
                }
                break;


            case 1:
                for (int i = 0; i < pvzlevel.wave2.Count; i++)
                {
                    int zombieNum = Random.Range((int)pvzlevel.wave2[i][1], (int)pvzlevel.wave2[i][2] + 1);
                    for (int j = 0; j < zombieNum; j++)
                    {
                        GenerateZombie(pvzlevel.RoleList[(int)pvzlevel.wave2[i][0]]);
                    }
                }
                break;


            case 2:
                for (int i = 0; i < pvzlevel.wave3.Count; i++)
                {
                    int zombieNum = Random.Range((int)pvzlevel.wave3[i][1], (int)pvzlevel.wave3[i][2] + 1);
                    for (int j = 0; j < zombieNum; j++)
                    {
                        GenerateZombie(pvzlevel.RoleList[(int)pvzlevel.wave3[i][0]]);
                    }
                }
                break;


            case 3:
                for (int i = 0; i < pvzlevel.wave4.Count; i++)
                {
                    int zombieNum = Random.Range((int)pvzlevel.wave4[i][1], (int)pvzlevel.wave4[i][2] + 1);
                    for (int j = 0; j < zombieNum; j++)
                    {
                        GenerateZombie(pvzlevel.RoleList[(int)pvzlevel.wave4[i][0]]);
                    }
                }
                break;


            case 4:
                for (int i = 0; i < pvzlevel.wave5.Count; i++)
                {
                    int zombieNum = Random.Range((int)pvzlevel.wave5[i][1], (int)pvzlevel.wave5[i][2] + 1);
                    for (int j = 0; j < zombieNum; j++)
                    {
                        GenerateZombie(pvzlevel.RoleList[(int)pvzlevel.wave5[i][0]]);
                    }
                }
                break;


            default: break;
        }
    }

    public void isSuccess()
    {
        if (wave >= pvzlevel.waveTime.Count -1 && PVZGameManager.Instance.PVZGameMode == "Level")
        {
            MenuController.Instance.PVZSuccess(pvzlevel);
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "蓝队" && PVZGameManager.Instance.PVZGameMode== "Level")
        {
            MenuController.Instance.Fail();
        }
    }

}
