/*
 * Runs every battle unit frame by frame in one of three modes, chosen by the string
 * MenuController.Instance.GameMode: "全战" for NavMesh-driven free battle, "PVZ" for lane-based grid
 * play and "图鉴" for a static display. Start picks the setup path for the mode, and Update then
 * runs 通用Update plus that mode's routine, which ticks cooldowns, calls the virtual 护甲与血量 and 攻击
 * hooks that subclasses fill in, refreshes team arrays and re-reads status effects from child
 * effect objects. Subclasses call the protected helpers for targeting, movement, damage,
 * projectiles, summoning and healing. The damage helpers write straight into the target's
 * MainController fields and spawn a floating number. Much of the code relies on a fixed child
 * layout: child 0/0 holds the animated body, child 0/1 holds effect clones and child 1 holds the
 * UI bars.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class MainController : RoleAbilityController, IPointerDownHandler {

    /// <summary>
    /// In 全战 this is polled from MenuController.Instance.StartGameBool until it becomes true and
    /// then left alone; PVZUpdate copies it again every frame.
    /// </summary>
    public bool 游戏开始;
    public bool 游戏结束;
    public Animator anim;
    Rigidbody rig;
    public bool 是否为衍生物;
    public GameObject 创造者;
    /// <summary>
    /// Kept in step with 当前衍生物列表. The summon helpers raise it, and 死亡 or 移除 on a derived unit lower
    /// it on its creator.
    /// </summary>
    public int 当前衍生物数量;
    public List<GameObject> 当前衍生物列表;
    /// <summary>
    /// Set to 1 in 通用初始化, so 战吼技能 fires only once per unit.
    /// </summary>
    public int 初始战吼次数;
    /// <summary>
    /// Reset to false at the start of every active frame, before 攻击 runs. The movement helpers do
    /// nothing when they are passed true.
    /// </summary>
    public bool 本轮是否执行了动作;

    /// <summary>
    /// Rewritten every frame by 时停特效判定: it is true while any time-stop clone sits under the effect
    /// holder, and it keeps 攻击 from running.
    /// </summary>
    public bool 停止行动;
    /// <summary>
    /// Picks which of the stage value sets (初始攻击间隔1/2/3 and 初始移动速度1/2/3) 冰冻判定 copies each frame. A
    /// value outside 1 to 3 leaves the current values untouched.
    /// </summary>
    public int 阶段;

    protected NavMeshAgent nav;
    /// <summary>
    /// Both camera positions are sampled each frame in 通用Update. 判断人物左右 uses them to work out
    /// screen-relative left and right.
    /// </summary>
    Camera 主摄像机;
    GameObject 旋转摄像机;
    Vector3 摄像机坐标;
    Vector3 摄像机中心坐标;

    protected GameObject Player;
    protected GameObject 角色动画栏;
    protected GameObject 角色UI栏;
    /// <summary>
    /// Parent of every effect clone, which is child 0/1. FindChild, FindChildWithFather and 攻击力数值判定
    /// all scan its children.
    /// </summary>
    protected GameObject 角色列表物体;
    protected GameObject 其余物体列表物体;
    /// <summary>
    /// Floating-number prefab, loaded from Resources in 通用初始化 and handed to every bullet this unit
    /// fires.
    /// </summary>
    public GameObject 伤害;

    /// <summary>
    /// Full-health scale of the health bar, captured in Awake; every bar is scaled as a fraction of
    /// it.
    /// </summary>
    float 初始生命条长度;
    float 初始生命条高度;

    /// <summary>
    /// Parent that 产生阳光 puts pooled suns under; found only in PVZ初始化.
    /// </summary>
    GameObject SunList;

    public bool 向左;
    /// <summary>
    /// Set by 通用Update once 当前血量 drops strictly below zero, and never cleared here.
    /// </summary>
    public bool die;
    /// <summary>
    /// Cleared at the start of each 特效数值判定. The first check that takes the body tint sets it, and
    /// the later checks that test it then back off.
    /// </summary>
    public bool effecting;
    /// <summary>
    /// Name of the effect that currently holds the tint. 掉落Drop特效判定 reads it, and 正常状态判定 clears it.
    /// </summary>
    public string effectName;

    /// <summary>
    /// Read only by 伤害文字判定, which uses it to show the red damage tint in 全战.
    /// </summary>
    public bool damageing;

    public int GridIndex;
    /// <summary>
    /// Guard that makes 死亡 run its cleanup and 亡语 only once, even if it is called again before
    /// Destroy takes effect.
    /// </summary>
    private bool isDead;

    /// <summary>
    /// Result of the last NavMesh raycast toward a target. While it is true the movement helpers
    /// keep walking, and 技能距离判断 refuses the skill.
    /// </summary>
    public bool 直线上是否有障碍;
    public bool 直线上是否有障碍2;

    public NavMeshHit hit;
    public string 友方队名;
    public string 敌方队名;

    public GameObject[] 红队数组;
    public GameObject[] 蓝队数组;
    public GameObject[] 友方数组;
    public GameObject[] 敌方数组;

    /// <summary>
    /// Written by the nearest or farthest enemy searches as the root of the best squared distance.
    /// When nothing qualifies, the nearest searches leave it at sqrt(99999) ≈ 316.2 and the
    /// farthest search leaves it at 0.
    /// </summary>
    public float 当前敌人距离;
    public float 最近队友距离;
    /// <summary>
    /// 1 for facing the default direction and -1 for flipped. It is copied to bullets, drops and
    /// damage numbers so they travel the right way.
    /// </summary>
    public float 朝向;

    /// <summary>
    /// Signed distances from the camera axis line, filled in by 判断人物左右.
    /// </summary>
    public float 自身离中轴距离;
    public float 目标离中轴距离;

    /// <summary>
    /// Lagging health value that the damage-transition bar follows; 生命值 moves it toward 当前血量.
    /// </summary>
    float 临时生命值;

    public GameObject 当前生命值条;
    public GameObject 当前生命值损失条;
    public GameObject 当前护甲条;

    GameObject 伤害选中目标;

    /// <summary>
    /// Feedback parameters stored by 伤害反馈赋值, 远程伤害反馈赋值 and AOE伤害反馈赋值 for use from 伤害反馈.
    /// </summary>
    GameObject 伤害反馈目标;
    float 伤害反馈当前攻击力;
    float 伤害反馈当前攻击范围;

    GameObject 伤害反馈子弹;
    float 伤害反馈子弹速度;
    float 伤害反馈击退力;

    GameObject 伤害反馈生成点;

    GameObject[] 影响数组;
    bool 是否360;

    /// <summary>
    /// Selects the branch of 伤害反馈 that runs when this unit is hit.
    /// </summary>
    protected int 伤害反馈技能序号;

    // PVZ
    public int 所在行;
    /// <summary>
    /// Walk limits for 僵尸普通移动, rebuilt each call at x = -100 and x = 100 on the unit's own y and z.
    /// </summary>
    public Vector3 左边边界坐标;
    public Vector3 右边边界坐标;

    #region 初始化

    /// <summary>
    /// Only 全战 looks up the bars here, so in PVZ and 图鉴 the bar fields stay null and the
    /// bar-drawing helpers must not be used in those modes.
    /// </summary>
    protected void Awake() {
        switch (MenuController.Instance.GameMode) {
            case "全战":
                当前生命值条 = FindChildGameObjectWithName(gameObject, "生命值_数值");
                当前生命值损失条 = FindChildGameObjectWithName(gameObject, "生命值_损伤过渡");
                当前护甲条 = FindChildGameObjectWithName(gameObject, "护甲值_数值");
                初始生命条长度 = 当前生命值条.transform.localScale.x;
                初始生命条高度 = 当前生命值条.transform.localScale.y;
                break;
            case "PVZ":
                break;
            case "图鉴":
                break;
        }
    }
    protected override void Start() {
        // base.Start runs first so RoleAbilityController can set up its stat arrays before the
        // mode setup reads them.
        base.Start();
        switch (MenuController.Instance.GameMode) {
            case "全战":
                通用初始化();
                全战初始化();
                break;
            case "PVZ":
                通用初始化();
                PVZ初始化();
                break;
            case "图鉴":
                // 图鉴 skips the shared setup: no cameras, no team lookup and no navigation.
                图鉴初始化();
                break;
        }
    }
    private void 通用初始化() {
        // 一般初始化
        主摄像机 = MenuController.Instance.主摄像机;
        旋转摄像机 = MenuController.Instance.旋转摄像机;


        // Fixed hierarchy: child 0/0 is the animated body, child 0/1 holds effects and child 1 is
        // the UI bar.
        Player = transform.GetChild(0).GetChild(0).gameObject;
        角色动画栏 = transform.GetChild(0).GetChild(1).gameObject;
        角色UI栏 = transform.GetChild(1).gameObject;
        角色列表物体 = GameObject.Find("Role");
        其余物体列表物体 = GameObject.Find("Others");
        伤害 = Resources.Load("Prefabs/特效/伤害") as GameObject;
        anim = Player.GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();

        // This first call runs before 分配阵营 or PVZ分配阵营 set 友方队名. In 全战 the arrays are refreshed
        // every frame once the game starts, and in PVZ every active frame by PVZ获得阵营人员.
        获得阵营人员();


        初始战吼次数 = 1;
        本轮是否执行了动作 = false;
        阶段 = 1;
    }
    private void 全战初始化() {
        // 确定阵营
        分配阵营();

        // Nav初始化
        transform.GetComponent<NavMeshAgent>().enabled = true;
        nav = GetComponent<NavMeshAgent>();
        AI寻路初始化();
    }
    private void PVZ初始化() {
        // 一般初始化
        rig.useGravity = false;
        PVZ分配阵营();
        角色UI栏.SetActive(false);
        SunList = GameObject.Find("SunList");
        transform.Find("影子").gameObject.SetActive(true);
    }
    private void 图鉴初始化() {
        // Sets up only what a display needs: the body animator, the rigidbody without gravity, and
        // a hidden UI bar.
        Player = transform.GetChild(0).GetChild(0).gameObject;
        anim = Player.GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();
        角色UI栏 = transform.GetChild(1).gameObject;
        rig.useGravity = false;

        角色UI栏.SetActive(false);
    }
    #endregion

    #region 更新内容
    protected override void Update() {
        base.Update();
        switch (MenuController.Instance.GameMode) {
            case "全战":
                通用Update();
                全战Update();                
                break;
            case "PVZ":
                通用Update();
                PVZUpdate();
                break;
            case "图鉴":
                // In 图鉴 nothing runs per frame beyond base.Update.
                break;
        }
    }
    private void 通用Update() {
        摄像机坐标 = 主摄像机.transform.position;
        摄像机中心坐标 = 旋转摄像机.transform.position;

        // A value of exactly zero does not set die; only a value below zero does.
        if (当前血量 < 0) {
            die = true;
        }
    }
    private void 全战Update() {
        if (游戏开始 && !游戏结束) {
            // 初始化
            本轮是否执行了动作 = false;
            当前攻击间隔 = 攻击间隔冷却(当前攻击间隔);

            // 护甲
            护甲与血量();

            // 判定是否处于可攻击
            if (当前血量 > 0 && !停止行动) {
                攻击();
            } else {
                // A dead or time-stopped unit drops its path and stops its run animation, so it
                // does not keep sliding along the NavMesh.
                nav.ResetPath();
                anim.SetBool("run", false);
            }
        }
        // Team arrays and effects keep updating after 游戏结束 as long as the game has started.
        if (游戏开始) {
            获得阵营人员();
            特效数值判定();
        } else {
            游戏开始 = MenuController.Instance.StartGameBool;
        }
    }
    private void PVZUpdate() {
        // 菜单栏
        游戏开始 = MenuController.Instance.StartGameBool;
        // 人物前后顺序
        Player.GetComponent<MeshRenderer>().sortingOrder = -(int)(transform.position.y * 10f); //x单位1 y 0.1 x3位int max3.4


        if (游戏开始 && !游戏结束) {

            // 初始化
            本轮是否执行了动作 = false;
            当前攻击间隔 = 攻击间隔冷却(当前攻击间隔);


            // 护甲
            护甲与血量();

            // 判定是否处于可攻击
            if (当前血量 > 0 && !停止行动) {
                攻击();
            }
            // Unlike 全战, teams, effects and the row are updated only while the game is running and
            // not over.
            PVZ获得阵营人员();
            特效数值判定();
            获取所在行();
        }
    }
    #endregion
    /// <summary>
    /// Empty hook that subclasses override to update armor and health each active frame.
    /// </summary>
    public virtual void 护甲与血量() {
    }
    /// <summary>
    /// Empty hook that subclasses override with their per-frame combat logic.
    /// </summary>
    public virtual void 攻击() {

    }

    #region 特效
    /// <summary>
    /// The clone is parented under the target's effect holder (child 0/1), so the FindChild checks
    /// can see it by its Instantiate name, which is the prefab name plus "(Clone)". It is placed at
    /// the body with up to ±0.1 of random x offset.
    /// </summary>
    protected void 生成特效(GameObject 目标,string 特效名称,float 持续时长 ,GameObject 临时特效预制体) {
        GameObject 临时特效 = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position+new Vector3(Random.Range(-0.1f,0.1f),0,0), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));
        临时特效.GetComponent<TempEffect>().特效名称 = 特效名称;
        临时特效.GetComponent<TempEffect>().持续时长 = 持续时长;
    }

    protected void 生成时停特效(GameObject 目标, float 持续时长, GameObject 临时特效预制体 ,float speed) {
        // At most one time-stop clone per creator per target. A different creator can still add
        // its own clone.
        if (FindChildWithFather(目标, "时停特效", gameObject) == 0) {
            GameObject 临时特效 = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(Random.Range(-0.1f, 0.1f), 0, 0), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));
            临时特效.GetComponent<TempEffect>().特效名称 = "时停特效";
            临时特效.GetComponent<TempEffect>().持续时长 = 持续时长;
            临时特效.GetComponent<TempEffect>().创建者 = gameObject;
            临时特效.GetComponent<TempEffect>().speed = speed;
        }
    }

    protected void 生成攻击力增益特效(GameObject 目标, float 持续时长, GameObject 临时特效预制体,float 攻击力增益 ,float speed) {
        // Same one-per-creator guard as time-stop. The multiplier goes on the clone's
        // AttackIncrease, which 攻击力数值判定 later multiplies in.
        if (FindChildWithFather(目标, "攻击力增益特效", gameObject) == 0) {
            GameObject 临时特效 = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(Random.Range(-0.5f, 0.5f), 0, 0), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));
            临时特效.GetComponent<TempEffect>().特效名称 = "攻击力增益特效";
            临时特效.GetComponent<TempEffect>().持续时长 = 持续时长;
            临时特效.GetComponent<TempEffect>().创建者 = gameObject;
            临时特效.GetComponent<AttackIncrease>().攻击力增益 = 攻击力增益;
            临时特效.GetComponent<TempEffect>().speed = speed;
        }      
    }
    protected void 生成冰冻特效(GameObject 目标, float 持续时长, GameObject 临时特效预制体, float 攻击力增益, float speed) {
        // There is no duplicate guard here, so repeated freezes stack clones on the target.
        GameObject 临时特效 = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(Random.Range(-0.5f, 0.5f), 0, 0), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));
        临时特效.GetComponent<TempEffect>().特效名称 = "冰冻特效";
        临时特效.GetComponent<TempEffect>().持续时长 = 持续时长;
        临时特效.GetComponent<TempEffect>().创建者 = gameObject;
        临时特效.GetComponent<TempEffect>().speed = speed;
    }



    /// <summary>
    /// Order matters: time-stop does not touch effecting; the attack is rebuilt next; freeze then
    /// takes the tint; the damage tint applies only if freeze did not take it; and the normal tint
    /// is restored only if nothing took it.
    /// </summary>
    protected void 特效数值判定() {
        effecting = false;
        时停特效判定();
        攻击力数值判定();
        冰冻判定();
        switch (MenuController.Instance.GameMode) {
            case "全战":
                伤害文字判定();
                break;
            case "PVZ":
                break;
            default:
                break;
        }
        正常状态判定();
    }

    protected void 伤害文字判定() {
        // In 全战 only, an unfrozen unit with damageing set gets the red tint.
        if (!effecting && damageing) {
            effecting = true;
            受伤状态(gameObject);
        }
    }
    protected void 时停特效判定() {
        // Counts time-stop clones from any creator, so one clone is enough to halt this unit.
        if (FindChild(gameObject, "时停特效") > 0) {
            
            print("停止");
            停止行动 = true;
            return;
        } else {
            停止行动 = false;
        }
    }
    /// <summary>
    /// Rebuilds 当前攻击力 from 初始攻击力 every frame, then multiplies in each buff clone. Slots whose base
    /// is 0 or 0.1 are left unbuffed, and each slot is capped at three times its base. Example:
    /// base 10 with two ×1.5 buffs gives 10, then 15, then 22.5; a third buff would make 33.75,
    /// which is capped to 30.
    /// </summary>
    protected void 攻击力数值判定() {
        if (角色动画栏.transform.childCount > 0) {
            for (int i = 0; i < 当前攻击力.Length; i++) {
                当前攻击力[i] = 初始攻击力[i];
            }
            for (int i = 0; i < 角色动画栏.transform.childCount; i++) {
                if (角色动画栏.transform.GetChild(i).name == "攻击力增益特效(Clone)") {
                    for (int j = 0; j < 当前攻击力.Length; j++) {
                        if (初始攻击力[j] != 0.1f && 初始攻击力[j] !=0) {
                            当前攻击力[j] = 当前攻击力[j] * 角色动画栏.transform.GetChild(i).GetComponent<AttackIncrease>().攻击力增益;
                            if (当前攻击力[j] > 3 *初始攻击力[j]) {
                                当前攻击力[j] = 3 * 初始攻击力[j];
                            }
                        }
                    }
                }
            }
        } else {
            for (int i = 0; i < 当前攻击力.Length; i++) {
                当前攻击力[i] = 初始攻击力[i];
            }
        }
    }

    protected void 冰冻判定() {
        // When frozen, the animation runs at half speed, the stage's attack interval is doubled
        // and movement is halved. Example: at 阶段 2 with 初始攻击间隔2[0] = 1.2 and 初始移动速度2 = 3, the
        // results are 2.4 and 1.5.
        if (FindChild(gameObject, "冰冻特效") > 0 && !effecting) {
            anim.speed = 0.5f;
            // The loop length comes from 当前攻击间隔, so the stage interval arrays must be at least
            // that long.
            for (int i = 0; i < 当前攻击间隔.Length; i++) {
                switch (阶段) {
                    case 1:
                        初始攻击间隔[i] = 初始攻击间隔1[i] * 2;
                        当前移动速度 = 初始移动速度1 * 0.5f;
                        break;
                    case 2:
                        初始攻击间隔[i] = 初始攻击间隔2[i] * 2;
                        当前移动速度 = 初始移动速度2 * 0.5f;
                        break;
                    case 3:
                        初始攻击间隔[i] = 初始攻击间隔3[i] * 2;
                        当前移动速度 = 初始移动速度3 * 0.5f;
                        break;
                }
            }
            冰冻状态(gameObject);
            effecting = true;
            effectName = "冰冻特效";
        } else {
            // This branch also runs every frame for units that are not frozen, so any other change
            // made to 初始攻击间隔 or 当前移动速度 is overwritten by the stage values on the next frame.
            anim.speed = 1;
            for (int i = 0; i < 当前攻击间隔.Length; i++) {
                switch (阶段) {
                    case 1:
                        初始攻击间隔[i] = 初始攻击间隔1[i];
                        当前移动速度 = 初始移动速度1;
                        break;
                    case 2:
                        初始攻击间隔[i] = 初始攻击间隔2[i];
                        当前移动速度 = 初始移动速度2;
                        break;
                    case 3:
                        初始攻击间隔[i] = 初始攻击间隔3[i];
                        当前移动速度 = 初始移动速度3;
                        break;
                }
            }
        }
    }
    protected void 正常状态判定() {
        // Runs only when no effect took the tint this frame, so the body goes back to white.
        if (!effecting) {
            正常状态(gameObject);
            effectName = "";
        }
    }

    /// <summary>
    /// Counts clones directly under child 0/1 named 名称 + "(Clone)". The bool test on each child
    /// skips children that are already destroyed.
    /// </summary>
    int FindChild(GameObject 目标, string 名称) {
        int 个数 = 0;
        if (目标.transform.GetChild(0).GetChild(1).childCount != 0) {
            for (int i = 0; i < 目标.transform.GetChild(0).GetChild(1).childCount; i++) {
                if (目标.transform.GetChild(0).GetChild(1).GetChild(i) && 目标.transform.GetChild(0).GetChild(1).GetChild(i).name == 名称 + "(Clone)") {
                    个数++;
                }
            }            
        }
        return 个数;
    }

    /// <summary>
    /// Same scan as FindChild, but it also requires the clone's TempEffect.创建者 to match, so every
    /// matching clone must carry a TempEffect.
    /// </summary>
    int FindChildWithFather(GameObject 目标,string 名称,GameObject 创建者 ) {
        int 个数 = 0;
        if (目标.transform.GetChild(0).GetChild(1).childCount != 0) {
            for (int i = 0; i < 目标.transform.GetChild(0).GetChild(1).childCount; i++) {
                if (目标.transform.GetChild(0).GetChild(1).GetChild(i)&& 目标.transform.GetChild(0).GetChild(1).GetChild(i).name == 名称 + "(Clone)" &&目标.transform.GetChild(0).GetChild(1).GetChild(i).GetComponent<TempEffect>().创建者 == 创建者) {
                    个数++;
                }
            }       
        }
        return 个数;
    }

    /// <summary>
    /// Searches the UI bar container at child 1/0 by exact name. If several children match, the
    /// last one wins; if none match, it returns null.
    /// </summary>
    GameObject FindChildGameObjectWithName(GameObject 目标, string 名称) {
        GameObject 临时变量 = null;
        if (目标.transform.GetChild(1).GetChild(0).childCount != 0) {
            for (int i = 0; i < 目标.transform.GetChild(1).GetChild(0).childCount; i++) {
                if (目标.transform.GetChild(1).GetChild(0).GetChild(i) && 目标.transform.GetChild(1).GetChild(0).GetChild(i).name == 名称) {
                    临时变量 = 目标.transform.GetChild(1).GetChild(0).GetChild(i).gameObject;
                }
            }
        }
        return 临时变量;
    }

    #endregion

    public void PlayAudio(AudioClip clip) {
        AudioManager.Instance.PlayEFAudio(clip);
    }
    #region 死亡与血量
    public void 死亡() {
        // 死亡 can be called from several damage paths in one frame, and the guard makes the cleanup
        // and 亡语 run once.
        if (isDead) return;        
        switch (MenuController.Instance.GameMode) {
            case "全战":
                break;
            case "PVZ":
                // In PVZ the grid cell at GridIndex is freed so another plant can be placed there.
                // Only a placed plant stands in its cell; zombies keep GridIndex 0.
                if (GridManager.instance.GridList[GridIndex].Plant.Contains(this.gameObject)) {
                    GridManager.instance.GridList[GridIndex].HavePlant = false;
                    GridManager.instance.GridList[GridIndex].Plant.Remove(this.gameObject);
                }
                break;
            default:
                break;
        }
        // A derived unit tells its creator to lower the count and drop it from the list, so the
        // creator can summon again. The 创造者 test skips this when the creator is already gone.
        if (是否为衍生物 && 创造者) {
            创造者.GetComponent<MainController>().当前衍生物数量--;
            创造者.GetComponent<MainController>().当前衍生物列表.Remove(gameObject);
        }
        // 亡语 runs while the object still exists; Destroy takes effect only at the end of the
        // frame.
        亡语();
        isDead = true;
        Destroy(gameObject);
    }

    public virtual void 亡语() {

    }

    /// <summary>
    /// Same cleanup as 死亡, but it has no isDead guard and does not run 亡语.
    /// </summary>
    public void 移除() {
        switch (MenuController.Instance.GameMode) {
            case "全战":            
                break;
            case "PVZ":
                if (GridManager.instance.GridList[GridIndex].Plant.Contains(this.gameObject)) {
                    GridManager.instance.GridList[GridIndex].HavePlant = false;
                    GridManager.instance.GridList[GridIndex].Plant.Remove(this.gameObject);
                }
                break;
            default:
                break;
        }
        if (是否为衍生物 && 创造者) {
            创造者.GetComponent<MainController>().当前衍生物数量--;
            创造者.GetComponent<MainController>().当前衍生物列表.Remove(gameObject);
        }
        Destroy(gameObject);
    }
    #endregion

    #region 公式合集    

    /// <summary>
    /// Subtracts the frame time from every slot in place and returns the same array, so the
    /// caller's assignment changes nothing. Values keep falling below zero until the subclass
    /// resets them after an attack.
    /// </summary>
    protected float[] 攻击间隔冷却(float[] 当前攻击间隔) {
        for (int i = 0; i < 当前攻击间隔.Length; i++) {
            当前攻击间隔[i] -= Time.deltaTime;
        }
        return 当前攻击间隔;
    }

    protected void Drop(GameObject 临时预制体,GameObject 临时预制体生成点) {
        // The drop comes from the pool. Unity runs Start only once per component, so Start is
        // called directly here to reinitialise a reused object.
        GameObject drop = PoolManager.Instance.GetObj(临时预制体);
        drop.transform.SetParent(其余物体列表物体.transform);
        drop.transform.position = 临时预制体生成点.transform.position;
        drop.GetComponent<Drop>().Start();
        drop.name = 临时预制体.name;
        drop.GetComponent<Drop>().dropSet = transform.position;
        // The drop copies this unit's body sorting order so it layers with the unit.
        drop.GetComponent<Drop>().sort = transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sortingOrder;

        // 冰冻判定
        掉落Drop特效判定(drop);

        // 朝向
        if (朝向 == 1) {
            drop.transform.localEulerAngles = new Vector3(0, 0, 0);
        } else {
            if (朝向 == -1) {
                drop.transform.localEulerAngles = new Vector3(0, -180, 0);
            }
        }
    }
    private void 掉落Drop特效判定(GameObject 当前衍生物) {
        // Drops from a frozen unit are tinted blue; all others are reset to white, which clears
        // any tint left over from pooling.
        if (effectName == "冰冻特效") {
            当前衍生物.GetComponent<SpriteRenderer>().color = Color.blue;
        } else {
            当前衍生物.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    // 更新AI寻路数据
    protected void AI寻路初始化() {
        // Copies the current move speed into the agent; acceleration is fixed at 20.
        nav.speed = 当前移动速度;
        nav.acceleration = 20;
        nav.isStopped = false;
    }

    // 判断为直线上是否有障碍
    protected void 判断直线上是否有障碍(GameObject 目标) {
        if (目标) {
            // NavMeshAgent.Raycast traces a straight line on the NavMesh toward the target and
            // returns true when the line is blocked before reaching it. A missing target counts as
            // clear.
            直线上是否有障碍 = nav.Raycast(目标.transform.position, out hit);
        } else {
            直线上是否有障碍 = false;
        }
    }

    // 分配阵营
    void 分配阵营() {
        // Derived units keep the 友方队名 their summoner gave them. Other units are split by starting
        // side: x <= 0 joins 红队 and x > 0 joins 蓝队.
        if (!是否为衍生物) {
            if (transform.position.x <= 0) {
                友方队名 = "红队";
            } else {
                友方队名 = "蓝队";
            }
        }

        if (友方队名 == "红队") {
            敌方队名 = "蓝队";
            transform.tag = "红队";
        } else {
            if (友方队名 == "蓝队") {
                敌方队名 = "红队";
                transform.tag = "蓝队";
                // Blue units get their visual child turned around so they face the other way.
                transform.GetChild(0).rotation = new Quaternion(0, -180, 0, 0);
            }
        }
    }

    void PVZ分配阵营() {
        // PVZ reverses the 全战 order: the preset tag decides the team names. A unit with neither
        // tag is left without teams.
        if (transform.tag == "红队") {
            友方队名 = "红队";
            敌方队名 = "蓝队";
        } else {
            if (transform.tag == "蓝队") {
                友方队名 = "蓝队";
                敌方队名 = "红队";
                transform.GetChild(0).rotation = new Quaternion(0, -180, 0, 0);
            }
        }
    }

    // 捕捉阵营成员
    protected void 获得阵营人员() {
        // The arrays are read from MenuController on every call, so all units share the same array
        // objects as the menu's lists.
        红队数组 = MenuController.Instance.红队数组;
        蓝队数组 = MenuController.Instance.蓝队数组;

        if (友方队名 == "红队") {
            友方数组 = 红队数组;
            敌方数组 = 蓝队数组;
            // The bar colour marks the team: red for 红队 and blue for 蓝队.
            当前生命值条.GetComponent<SpriteRenderer>().color = Color.red;
        } else {
            if (友方队名 == "蓝队") {
                友方数组 = 蓝队数组;
                敌方数组 = 红队数组;
                当前生命值条.GetComponent<SpriteRenderer>().color = Color.blue;
            }
        }
    }

    /// <summary>
    /// Same as 获得阵营人员 but without touching the health bar, which is null in PVZ.
    /// </summary>
    protected void PVZ获得阵营人员() {
        红队数组 = MenuController.Instance.红队数组;
        蓝队数组 = MenuController.Instance.蓝队数组;

        if (友方队名 == "红队") {
            友方数组 = 红队数组;
            敌方数组 = 蓝队数组;
        } else {
            if (友方队名 == "蓝队") {
                友方数组 = 蓝队数组;
                敌方数组 = 红队数组;
            }
        }
    }

    // 找当前最近的目标
    protected GameObject 找到最近的敌人(GameObject[] 影响数组) {
        // Only living entries count; null or destroyed slots are skipped. Squared distances are
        // compared to avoid a square root per unit. The start value of 99999 means anything
        // farther than about 316.2 units is never picked.
        if (影响数组.Length != 0) {
            GameObject 临时目标 = null;
            float 临时距离 = 99999f;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i] && 影响数组[i].GetComponent<MainController>().当前血量 > 0) {
                    float 临时距离2 = (transform.position - 影响数组[i].transform.position).sqrMagnitude; //平方运算，效率高
                    if (临时距离 > 临时距离2) {
                        临时距离 = 临时距离2;
                        临时目标 = 影响数组[i];
                    }
                }
            }
            // When no enemy qualifies, this stores about 316.2 and the method returns null, so the
            // movement helpers read the enemy as far away.
            当前敌人距离 = Mathf.Sqrt(临时距离);
            return 临时目标;
        } else {
            return null;
        }
    }

    /// <summary>
    /// Same as 找到最近的敌人 but it also skips units flagged is飞行系.
    /// </summary>
    protected GameObject 找到最近非飞行的敌人(GameObject[] 影响数组) {
        if (影响数组.Length != 0) {
            GameObject 临时目标 = null;
            float 临时距离 = 99999f;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i] && 影响数组[i].GetComponent<MainController>().当前血量 > 0 && !影响数组[i].GetComponent<MainController>().is飞行系) {
                    float 临时距离2 = (transform.position - 影响数组[i].transform.position).sqrMagnitude; //平方运算，效率高
                    if (临时距离 > 临时距离2) {
                        临时距离 = 临时距离2;
                        临时目标 = 影响数组[i];
                    }
                }
            }
            当前敌人距离 = Mathf.Sqrt(临时距离);
            return 临时目标;
        } else {
            return null;
        }
    }

    protected GameObject 找到最远非飞行的敌人(GameObject[] 影响数组) {
        if (影响数组.Length != 0) {
            GameObject 临时目标 = null;
            // Starts at 0, so only strictly positive distances win. With no valid enemy it returns
            // null and stores 0.
            float 临时距离 = 0;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i] && 影响数组[i].GetComponent<MainController>().当前血量 > 0 && !影响数组[i].GetComponent<MainController>().is飞行系) {
                    float 临时距离2 = (transform.position - 影响数组[i].transform.position).sqrMagnitude; //平方运算，效率高
                    if (临时距离 < 临时距离2) {
                        临时距离 = 临时距离2;
                        临时目标 = 影响数组[i];
                    }
                }
            }
            当前敌人距离 = Mathf.Sqrt(临时距离);
            return 临时目标;
        } else {
            return null;
        }
    }


    // 找当前最近的队友
    protected GameObject 找到最近的队友(GameObject[] 影响数组) {
        // Excludes this unit itself but does not check health, so dead allies still in the array
        // can be chosen. The distance goes into 最近队友距离.
        if (影响数组.Length != 0) {
            GameObject 临时目标 = null;
            float 临时距离 = 99999f;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i] && 影响数组[i] != gameObject) {
                    float 临时距离2 = (transform.position - 影响数组[i].transform.position).sqrMagnitude; //平方运算，效率高
                    if (临时距离 > 临时距离2) {
                        临时距离 = 临时距离2;
                        临时目标 = 影响数组[i];
                    }
                }
            }
            最近队友距离 = Mathf.Sqrt(临时距离);
            return 临时目标;
        } else {
            return null;
        }
    }

    protected GameObject 找到最近有攻击的队友(GameObject[] 影响数组) {
        if (影响数组.Length != 0) {
            GameObject 临时目标 = null;
            float 临时距离 = 99999f;
            for (int i = 0; i < 影响数组.Length; i++) {
                // Only allies whose first attack slot is above 0.1 count, so units with an attack
                // of 0 or 0.1 are ignored.
                if (影响数组[i] && 影响数组[i] != gameObject && 影响数组[i].GetComponent<MainController>().当前攻击力.Length != 0 && 影响数组[i].GetComponent<MainController>().当前攻击力[0] > 0.1f) {
                    float 临时距离2 = (transform.position - 影响数组[i].transform.position).sqrMagnitude; //平方运算，效率高
                    if (临时距离 > 临时距离2) {
                        临时距离 = 临时距离2;
                        临时目标 = 影响数组[i];
                    }
                }
            }
            最近队友距离 = Mathf.Sqrt(临时距离);
            return 临时目标;
        } else {
            return null;
        }
    }

    // 找到范围内的单位
    protected GameObject[] 找到范围内的角色(GameObject 目标, GameObject[] 影响数组,float 当前攻击范围,bool 是否360) {
        // Returns null rather than an empty array when the source array is empty or the target is
        // missing, so callers must check before reading Length.
        if (影响数组.Length != 0 && 目标) {
            Vector3 角色到目标 = 目标.transform.position - transform.position;
            float 角色到目标的距离 = 角色到目标.magnitude;
            GameObject[] 完成筛选 = new GameObject[0];
            int 数量 = 0;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i]) {
                    Vector3 角色到影响者 = 影响数组[i].transform.position - transform.position;
                    float 角色到影响者的距离 = 角色到影响者.magnitude;
                    // Cosine of the angle between the direction to the target and the direction to
                    // each candidate. A value of 0 or more means the candidate is within 90° of
                    // the target's direction. Example: target at +x and candidate at -x gives -1,
                    // so the candidate is kept only when 是否360 is true.
                    float 余弦值 = (角色到目标.x * 角色到影响者.x + 角色到目标.y * 角色到影响者.y + 角色到目标.z * 角色到影响者.z) / (角色到目标的距离 * 角色到影响者的距离);
                    // 距离在范围内
                    if (角色到影响者的距离 < 当前攻击范围) {
                        // 身与影是否正朝向或者360度
                        if (余弦值 >= 0 || 是否360) {
                            // The result array grows by one element for each hit, so its length is
                            // exactly the number of units found. There is no health filter.
                            System.Array.Resize(ref 完成筛选, 完成筛选.Length + 1);
                            完成筛选[数量] = 影响数组[i];
                            数量++;
                        }
                    }
                }
            }
            return 完成筛选;
        } else {
            return null;
        }
    }

    // 面向目标
    protected void 面向目标(GameObject 目标) {
        // Updates the obstacle flag as a side effect, so any facing call also refreshes 直线上是否有障碍.
        判断直线上是否有障碍(目标);
        if (判断人物左右(目标.transform.position)) {
            transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
            朝向 = 1;
        } else {
            transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            朝向 = -1;
        }
    }

    /// <summary>
    /// Turns the body (child 0/0) away from the target, but 朝向 still records the side the target is
    /// on, just as 面向目标 does.
    /// </summary>
    protected void 背对目标(GameObject 目标) {
        判断直线上是否有障碍(目标);
        if (判断人物左右(目标.transform.position)) {
            transform.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            朝向 = 1;
        } else {
            transform.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
            朝向 = -1;
        }
    }

    /// <summary>
    /// Works out which side of the screen the target is on. It measures each point's signed
    /// distance to the line through the origin whose slope is the camera's z/x offset from the
    /// rotation centre, using (k·x − z) / sqrt(k² + 1). A zero offset is replaced with -0.1 so the
    /// division stays defined.
    /// </summary>
    bool 判断人物左右(Vector3 目标坐标) {
        float 相机X速度 = 摄像机坐标.x - 摄像机中心坐标.x;
        if (相机X速度 == 0) {
            相机X速度 = -0.1f;
        }
        float 相机Z速度 = 摄像机坐标.z - 摄像机中心坐标.z;
        if (相机Z速度 == 0) {
            相机Z速度 = -0.1f;
        }
        自身离中轴距离 = ((相机Z速度 / 相机X速度 * transform.position.x - transform.position.z) / Mathf.Sqrt(相机Z速度 * 相机Z速度 / (相机X速度 * 相机X速度) + 1));
        目标离中轴距离 = ((相机Z速度 / 相机X速度 * 目标坐标.x - 目标坐标.z) / Mathf.Sqrt(相机Z速度 * 相机Z速度 / (相机X速度 * 相机X速度) + 1));

        // Which way counts as "right" flips with the sign of the camera's x offset, so the answer
        // follows the camera as it orbits.
        if (相机X速度 <= 0) {
            if (自身离中轴距离 <= 目标离中轴距离) {
                return true;
            } else {
                return false;
            }
        } else {
            if (自身离中轴距离 <= 目标离中轴距离) {
                return false;
            } else {
                return true;
            }
        }
    }

    //生命值
    protected void 生命值(float 当前血量, float 初始血量) {
        // The loss bar lags behind: each frame it moves by deltaTime of the remaining gap.
        // Example: 100 toward 60 at dt = 0.02 gives 99.2.
        临时生命值 = Mathf.Lerp(临时生命值, 当前血量, Time.deltaTime);
        当前生命值条.transform.localScale = new Vector2(当前血量 / 初始血量 * 初始生命条长度, 初始生命条高度);
        当前生命值损失条.transform.localScale = new Vector2(临时生命值 / 初始血量 * 初始生命条长度, 初始生命条高度);
    }
    //护甲
    protected void 护甲(float 当前护甲, float 初始护甲) {
        // The armor bar reuses the health bar's full length and height.
        当前护甲条.transform.localScale = new Vector2(当前护甲 / 初始护甲 * 初始生命条长度, 初始生命条高度);
    }
    // 伤害数值显示
    protected void 伤害文字(GameObject 目标, float 造成伤害, float 攻击范围, bool 正负,float 击退力) {

        GameObject 克隆伤害;

        // In PVZ every number is forced to 0.1, which skips the text and the feedback call below
        // but still spawns the prefab with knockback.
        switch (MenuController.Instance.GameMode) {
            case "全战":
                break;
            case "PVZ":
                造成伤害 = 0.1f;
                break;

            default:
                break;
        }

        克隆伤害 = Instantiate(伤害, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(Random.Range(-0.1f, 0.1f), 0, 0), 目标.transform.rotation, 目标.transform);
        // An amount of 0 shows "MISS", 0.1 shows empty text, and any other amount is rounded to a
        // whole number, so 12.6 shows "-13". Positive amounts are green heals.
        if (造成伤害 != 0 && 造成伤害 != 0.1f) {
            if (正负) {
                克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "+" + 造成伤害.ToString("f0");
                克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.green;
            } else {
                克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "-" + 造成伤害.ToString("f0");
                if (友方队名 == "红队") {
                    克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.red;
                    // Only a harmful hit from a unit with a red or blue team passes the blow back
                    // to the target's 伤害反馈.
                    目标.GetComponent<MainController>().伤害反馈(gameObject, 造成伤害);
                } else {
                    if (友方队名 == "蓝队") {
                        克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.blue;
                        目标.GetComponent<MainController>().伤害反馈(gameObject, 造成伤害);
                    }
                }
            }
        } else {
            if (造成伤害 == 0) {
                克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "MISS";
                克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
            } else {
                if (造成伤害 == 0.1f) {
                    克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "";
                    克隆伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
                }
            }
        }
        // DamageWord gets the attacker, range, facing and knockback, so the floating number also
        // carries the push.
        克隆伤害.GetComponent<DamageWord>().朝向 = 朝向;
        克隆伤害.GetComponent<DamageWord>().击退力 = 击退力;
        克隆伤害.GetComponent<DamageWord>().攻击者 = gameObject;
        克隆伤害.GetComponent<DamageWord>().攻击范围 = 攻击范围;
    }

    // 赋值反馈简化
    protected void 伤害反馈赋值(GameObject 伤害反馈目标1, float 伤害反馈当前攻击力1, float 伤害反馈击退力1, float 伤害反馈当前攻击范围1) {
        // Stores the target, attack, knockback and range for a later 伤害反馈 reaction.
        伤害反馈目标 = 伤害反馈目标1;
        伤害反馈当前攻击力 = 伤害反馈当前攻击力1;
        伤害反馈击退力 = 伤害反馈击退力1;
        伤害反馈当前攻击范围 = 伤害反馈当前攻击范围1;
    }
    protected void 远程伤害反馈赋值(GameObject 伤害反馈子弹1, float 伤害反馈子弹速度1, GameObject 伤害反馈生成点1) {
        伤害反馈子弹 = 伤害反馈子弹1;
        伤害反馈子弹速度 = 伤害反馈子弹速度1;
        伤害反馈生成点 = 伤害反馈生成点1;
    }
    protected void AOE伤害反馈赋值(GameObject[] 影响数组1, bool 是否3601) {
        影响数组 = 影响数组1;
        是否360 = 是否3601;
    }

    /// <summary>
    /// Called on the target by 伤害文字 for each harmful hit, and branches on this unit's 伤害反馈技能序号.
    /// </summary>
    public void 伤害反馈(GameObject 攻击者, float 伤害数值) {
        switch (伤害反馈技能序号) {
            case 0:
                break;
        }
    }

    protected void 正常状态(GameObject 目标) {
        // A MaterialPropertyBlock overrides _FillColor and _FillPhase on this one renderer without
        // creating a new material instance. White at phase 0 removes the tint.
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        block.SetColor("_FillColor", Color.white);
        block.SetFloat("_FillPhase", 0);
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(block);
    }

    protected void 受伤状态(GameObject 目标) {
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        block.SetColor("_FillColor", Color.red);
        block.SetFloat("_FillPhase", 0.5f);
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(block);
    }

    protected void 冰冻状态(GameObject 目标) {
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        block.SetColor("_FillColor", Color.blue);
        block.SetFloat("_FillPhase", 0.5f);
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(block);
    }

    // 移动至目标
    protected void 移动至敌人(bool 本轮是否执行了动作 ,Vector3 目标坐标, float 最大最小攻击距离, float 移动速度) {
        // The flag comes in as a parameter, so the caller passes the current 本轮是否执行了动作 to skip
        // moving on a frame when an action already happened.
        if (!本轮是否执行了动作) {
            // The unit moves while it is outside attack distance or has no clear line to the
            // target. When blocked, the stopping distance drops to 1 so the agent keeps walking
            // around the obstacle instead of halting at attack range.
            if (当前敌人距离 > 最大最小攻击距离 || 直线上是否有障碍) {
                nav.speed = 当前移动速度;
                nav.SetDestination(目标坐标);
                anim.SetBool("run", true);
                if (!直线上是否有障碍) {
                    nav.stoppingDistance = 最大最小攻击距离;
                } else {
                    nav.stoppingDistance = 1;
                }
            } else {
                nav.ResetPath();
                anim.SetBool("run", false);
            }
        }
    }

    protected void 移动至队友(bool 本轮是否执行了动作, Vector3 目标坐标, float 最大最小攻击距离, float 初始移动速度) {
        if (!本轮是否执行了动作) {
            // Same rule as 移动至敌人, but measured against 最近队友距离, which 找到最近的队友 or 找到最近有攻击的队友 must
            // have set.
            if (最近队友距离 > 最大最小攻击距离 || 直线上是否有障碍) {
                nav.speed = 当前移动速度;
                nav.SetDestination(目标坐标);
                anim.SetBool("run", true);
                if (!直线上是否有障碍) {
                    nav.stoppingDistance = 最大最小攻击距离;
                } else {
                    nav.stoppingDistance = 1;
                }
            } else {
                nav.ResetPath();
                anim.SetBool("run", false);
            }
        }
    }

    // 技能距离判断
    protected bool 技能距离判断(GameObject 目标, int i, float 临时当前攻击范围) {
        // A blocked line always refuses the skill, even when the target is within range.
        if (直线上是否有障碍)
            return false;
        if (Vector3.Distance(目标.transform.position, transform.position) < 临时当前攻击范围) {
            return true;
        } else {
            return false;
        }
    }

    #region 攻击行为
    // 单体普通攻击
    protected void 单体普通攻击(GameObject 目标, float 当前攻击力, float 当前攻击范围,float 击退力) {
        // The hit lands only when a random draw in [0, 1) falls below the target's 当前闪避率;
        // otherwise the amount and knockback become 0 and the number shows MISS. Damage goes to
        // armor while armor > 0 and is护甲 is set, and the excess is not carried over: armor 5 hit
        // by 8 becomes -3 and health is unchanged.
        if (Random.Range(0f,1f)< 目标.GetComponent<MainController>() .当前闪避率) {
            // An attack value of exactly 0.1 changes no stats, and 伤害文字 then shows it as empty
            // text.
            if (当前攻击力 != 0.1f) {
                if (目标.GetComponent<MainController>().当前护甲 > 0 && 目标.GetComponent<MainController>().is护甲) {
                    目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                } else {
                    目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                }
            }
        } else {
            当前攻击力 = 0;
            击退力 = 0;
        }
        伤害文字(目标, 当前攻击力, 当前攻击范围,false ,击退力);
    }

    // 吸血
    protected void 单体吸血攻击(GameObject 目标, float 当前攻击力, float 当前攻击范围,float 击退力) {
        if (Random.Range(0f, 1f) < 目标.GetComponent<MainController>().当前闪避率) {
            if (当前攻击力 != 0.1f) {
                if (目标.GetComponent<MainController>().当前护甲 > 0 && 目标.GetComponent<MainController>().is护甲) {
                    目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                } else {
                    目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                }
                // The attacker heals by the full attack value, capped at 初始血量, and shows a green
                // number on itself. The heal does not depend on whether armor took the hit.
                当前血量 += 当前攻击力;
                if (当前血量 > 初始血量) {
                    当前血量 = 初始血量;
                }
                伤害文字(gameObject, 当前攻击力, 当前攻击范围,true,0);
            }
        } else {
            当前攻击力 = 0;
            击退力 = 0;
        }
        伤害文字(目标, 当前攻击力, 当前攻击范围,false, 击退力);
    }

    // 剧毒攻击
    protected void 单体剧毒攻击(GameObject 目标, float 当前攻击力, float 当前攻击范围, float 击退力) {
        if (Random.Range(0f, 1f) < 目标.GetComponent<MainController>().当前闪避率) {
            if (当前攻击力 != 0.1f) {
                // A landed hit sets the target's health to 0 without touching armor, starts its
                // death animation, and displays the target's full 初始血量 as the damage.
                当前攻击力 = 目标.GetComponent<MainController>().初始血量;
                目标.GetComponent<MainController>().当前血量 = 0;
                目标.GetComponent<MainController>().anim.SetBool("die",true);
            }
        } else {
            当前攻击力 = 0;
            击退力 = 0;
        }
        伤害文字(目标, 当前攻击力, 当前攻击范围,false, 击退力);
    }

    // 普通AOE攻击
    protected void 普通AOE攻击(GameObject 目标, GameObject[] 影响数组, float 当前攻击力, float 当前攻击范围, bool 是否360, float 击退力) {
        if (!目标 || 影响数组.Length == 0) {
            return;
        }
        // The search radius is the attack range plus 2; the widened value is also passed on to the
        // damage numbers.
        当前攻击范围 += 2f;
        GameObject[] 影响目标 = 找到范围内的角色(目标, 影响数组, 当前攻击范围, 是否360);
        // Each target starts from the full values, so a dodge zeroes only its own hit.
        float 原攻击力 = 当前攻击力, 原击退力 = 击退力;
        for (int i = 0; i < 影响目标.Length; i++) {
            当前攻击力 = 原攻击力;
            击退力 = 原击退力;
            // Flying units are skipped entirely: no damage and no number.
            if (!影响目标[i].GetComponent<MainController>().is飞行系) {
                if (Random.Range(0f, 1f) < 影响目标[i].GetComponent<MainController>().当前闪避率) {
                    if (当前攻击力 != 0.1f) {
                        if (影响目标[i].GetComponent<MainController>().当前护甲 > 0 && 影响目标[i].GetComponent<MainController>().is护甲) {
                            影响目标[i].GetComponent<MainController>().当前护甲 -= 当前攻击力;
                        } else {
                            影响目标[i].GetComponent<MainController>().当前血量 -= 当前攻击力;
                        }
                    }
                } else {
                    当前攻击力 = 0;
                    击退力 = 0;
                }
                伤害文字(影响目标[i], 当前攻击力, 当前攻击范围,false, 击退力);
            }
        }
    }

    protected void 对空AOE攻击(GameObject 目标, GameObject[] 影响数组, float 当前攻击力, float 当前攻击范围, bool 是否360, float 击退力) {
        if (!目标 || 影响数组.Length == 0) {
            return;
        }
        // The anti-air version widens the range by 3 and, unlike 普通AOE攻击, also hits flying units.
        当前攻击范围 += 3f;
        GameObject[] 影响目标 = 找到范围内的角色(目标, 影响数组, 当前攻击范围, 是否360);
        // Each target starts from the full values, so a dodge zeroes only its own hit.
        float 原攻击力 = 当前攻击力, 原击退力 = 击退力;
        for (int i = 0; i < 影响目标.Length; i++) {
            当前攻击力 = 原攻击力;
            击退力 = 原击退力;
            if (Random.Range(0f, 1f) < 影响目标[i].GetComponent<MainController>().当前闪避率) {
                if (当前攻击力 != 0.1f) {
                    if (影响目标[i].GetComponent<MainController>().当前护甲 > 0 && 影响目标[i].GetComponent<MainController>().is护甲) {
                        影响目标[i].GetComponent<MainController>().当前护甲 -= 当前攻击力;
                    } else {
                        影响目标[i].GetComponent<MainController>().当前血量 -= 当前攻击力;
                    }
                }
            } else {
                当前攻击力 = 0;
                击退力 = 0;
            }
            伤害文字(影响目标[i], 当前攻击力, 当前攻击范围,false, 击退力);
        }
    }

    // 停止影响目标
    protected void 单体停止攻击(GameObject 目标, float 当前攻击力, float 当前攻击范围, float 击退力,GameObject 临时特效预制体) {
        if (Random.Range(0f, 1f) < 目标.GetComponent<MainController>().当前闪避率) {
            if (当前攻击力 != 0.1f) {
                if (目标.GetComponent<MainController>().当前护甲 > 0 && 目标.GetComponent<MainController>().is护甲) {
                    目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                } else {
                    目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                }
            }
        } else {
            当前攻击力 = 0;
            击退力 = 0;
        }
        伤害文字(目标, 当前攻击力, 当前攻击范围,false, 击退力);
        // The time-stop of 5 seconds at speed 3 is applied whether or not the hit landed, subject
        // to the one-per-creator guard.
        生成时停特效(目标, 5, 临时特效预制体, 3);
    }
    #endregion

    #region 抛射物攻击

    // 普通子弹攻击
    protected void 普通子弹攻击(GameObject 子弹, GameObject 目标, float 当前攻击力, float 子弹速度, float 击退力, GameObject 生成点) {
        // The bullet comes from the pool and is set up in full before Start is called by hand, so
        // a reused bullet starts with this shot's values.
        GameObject 克隆子弹 = PoolManager.Instance.GetObj(子弹);
        克隆子弹.transform.SetParent(其余物体列表物体.transform);
        克隆子弹.transform.position = 生成点.transform.position;
        克隆子弹.name = 子弹.name;
        克隆子弹.GetComponent<BulletController>().攻击者 = gameObject;
        克隆子弹.GetComponent<BulletController>().目标 = 目标;
        克隆子弹.GetComponent<BulletController>().当前攻击力 = 当前攻击力;
        克隆子弹.GetComponent<BulletController>().speed = 子弹速度;
        克隆子弹.GetComponent<BulletController>().击退力 = 击退力;
        克隆子弹.GetComponent<BulletController>().伤害 = 伤害;
        克隆子弹.GetComponent<BulletController>().友方队名 = 友方队名;
        克隆子弹.GetComponent<BulletController>().朝向 = 朝向;
        克隆子弹.GetComponent<BulletController>().Start();
    }

    // 爆炸子弹攻击
    protected void 爆炸子弹攻击(GameObject 子弹, GameObject 目标, float 当前攻击力, float 子弹速度, float 击退力, GameObject 生成点, float 爆炸范围, GameObject[] 影响数组) {
        GameObject 克隆子弹 = PoolManager.Instance.GetObj(子弹);
        克隆子弹.transform.SetParent(其余物体列表物体.transform);
        克隆子弹.transform.position = 生成点.transform.position;
        克隆子弹.name = 子弹.name;
        克隆子弹.GetComponent<BulletController>().攻击者 = gameObject;
        克隆子弹.GetComponent<BulletController>().目标 = 目标;
        克隆子弹.GetComponent<BulletController>().当前攻击力 = 当前攻击力;
        克隆子弹.GetComponent<BulletController>().speed = 子弹速度;
        克隆子弹.GetComponent<BulletController>().击退力 = 击退力;
        克隆子弹.GetComponent<BulletController>().伤害 = 伤害;
        克隆子弹.GetComponent<BulletController>().友方队名 = 友方队名;
        克隆子弹.GetComponent<BulletController>().朝向 = 朝向;
        // The explosion radius and affected array go on the 爆炸子弹 component, so the prefab must
        // carry it alongside BulletController.
        克隆子弹.GetComponent<爆炸子弹>().爆炸范围 = 爆炸范围;
        克隆子弹.GetComponent<爆炸子弹>().影响数组 = 影响数组;
        克隆子弹.GetComponent<BulletController>().Start();
    }

    protected void 冰冻子弹攻击(GameObject 子弹, GameObject 目标, float 当前攻击力, float 子弹速度, float 击退力, GameObject 生成点, float 持续时长) {
        GameObject 克隆子弹 = PoolManager.Instance.GetObj(子弹);
        克隆子弹.transform.SetParent(其余物体列表物体.transform);
        克隆子弹.transform.position = 生成点.transform.position;
        克隆子弹.name = 子弹.name;
        克隆子弹.GetComponent<BulletController>().攻击者 = gameObject;
        克隆子弹.GetComponent<BulletController>().目标 = 目标;
        克隆子弹.GetComponent<BulletController>().当前攻击力 = 当前攻击力;
        克隆子弹.GetComponent<BulletController>().speed = 子弹速度;
        克隆子弹.GetComponent<BulletController>().击退力 = 击退力;
        克隆子弹.GetComponent<BulletController>().伤害 = 伤害;
        克隆子弹.GetComponent<BulletController>().友方队名 = 友方队名;
        克隆子弹.GetComponent<BulletController>().朝向 = 朝向;
        // The freeze duration is stored on the bullet.
        克隆子弹.GetComponent<BulletController>().持续时长 = 持续时长;
        克隆子弹.GetComponent<BulletController>().Start();
    }

    // 抛射攻击
    protected void 普通抛物线子弹攻击(GameObject 子弹, GameObject 目标, float 当前攻击力, float 子弹速度, float 击退力, GameObject 生成点) {
        // Same setup as 普通子弹攻击; the arc comes from the prefab's own BulletController.
        GameObject 克隆子弹 = PoolManager.Instance.GetObj(子弹);
        克隆子弹.transform.SetParent(其余物体列表物体.transform);
        克隆子弹.transform.position = 生成点.transform.position;
        克隆子弹.name = 子弹.name;
        克隆子弹.GetComponent<BulletController>().攻击者 = gameObject;
        克隆子弹.GetComponent<BulletController>().目标 = 目标;
        克隆子弹.GetComponent<BulletController>().当前攻击力 = 当前攻击力;
        克隆子弹.GetComponent<BulletController>().speed = 子弹速度;
        克隆子弹.GetComponent<BulletController>().击退力 = 击退力;
        克隆子弹.GetComponent<BulletController>().伤害 = 伤害;
        克隆子弹.GetComponent<BulletController>().友方队名 = 友方队名;
        克隆子弹.GetComponent<BulletController>().朝向 = 朝向;
        克隆子弹.GetComponent<BulletController>().Start();
    }
    #endregion

    // 召唤行为
    protected void 召唤衍生物(GameObject 衍生物, GameObject 衍生物生成点, int 最大衍生物数量) {
        // Summons are capped by the count, not by the list, so both must stay in step.
        if (当前衍生物数量 < 最大衍生物数量) {
            GameObject 衍生物prefab = Instantiate(衍生物, 衍生物生成点.transform.position, new Quaternion(0, 0, 0, 0), 角色列表物体.transform);
            // These fields are set right after Instantiate, before the new unit's Start runs, so
            // its 分配阵营 sees 是否为衍生物 and keeps the summoner's team instead of choosing by x
            // position.
            衍生物prefab.GetComponent<MainController>().是否为衍生物 = true;
            衍生物prefab.GetComponent<MainController>().创造者 = gameObject;
            衍生物prefab.GetComponent<MainController>().友方队名 = 友方队名;
            衍生物prefab.name = 衍生物.name;
            当前衍生物数量 += 1;
            当前衍生物列表.Add(衍生物prefab);
        }
    }

    protected void 召唤复制体(GameObject 衍生物, GameObject 衍生物生成点, int 最大衍生物数量) {
        if (当前衍生物数量 < 最大衍生物数量) {
            GameObject 衍生物prefab = Instantiate(衍生物, 衍生物生成点.transform.position, new Quaternion(0, 0, 0, 0), 角色列表物体.transform);
            衍生物prefab.GetComponent<MainController>().是否为衍生物 = true;
            // Same as 召唤衍生物 but it also sets 是否为复制体 on the copy's RoleAbilityController.
            衍生物prefab.GetComponent<RoleAbilityController>().是否为复制体 = true;
            衍生物prefab.GetComponent<MainController>().创造者 = gameObject;
            衍生物prefab.GetComponent<MainController>().友方队名 = 友方队名;
            衍生物prefab.name = 衍生物.name;
            当前衍生物数量 += 1;
            当前衍生物列表.Add(衍生物prefab);
        }
    }
    #region 治疗加成类
    // 治疗
    protected void 恢复自身血量(float 回复血量) {
        // A unit with die set cannot be healed. The heal is capped at 初始血量 and shown as a green
        // number on itself.
        if (!die) {
            当前血量 += 回复血量;
            if (当前血量 > 初始血量) {
                当前血量 = 初始血量;
            }
            伤害文字(gameObject, 回复血量, 0, true,0);
        }
    }

    protected void 恢复周围所有队友血量(GameObject 目标, GameObject[] 影响数组, float 当前范围, float 回复血量) {
        // Uses the full circle around 目标 with no widening. Self is included if it is in the array
        // and in range, and each living unit is capped at its own 初始血量.
        GameObject[] 影响目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);
        for (int i = 0; i < 影响目标.Length; i++) {
            if (!影响目标[i].GetComponent<MainController>().die) {
                影响目标[i].GetComponent<MainController>().当前血量 += 回复血量;
                if (影响目标[i].GetComponent<MainController>().当前血量 >= 影响目标[i].GetComponent<MainController>().初始血量) {
                    影响目标[i].GetComponent<MainController>().当前血量 = 影响目标[i].GetComponent<MainController>().初始血量;
                }
                伤害文字(影响目标[i], 回复血量, 0, true,0);
            }
        }
    }

    protected void 增加周围所有队友伤害(GameObject 目标, GameObject[] 影响数组, float 攻击力增益, float 当前范围, GameObject 临时特效预制体) {
        // The range is widened by 2. Self and allies whose first attack slot is 0.1 or less get no
        // buff; the rest get a 2-second buff through the one-per-creator guard.
        当前范围 += 2f;
        GameObject[] 影响目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);
        for (int i = 0; i < 影响目标.Length; i++) {
            if (影响目标[i] && 影响目标[i] != gameObject && 影响目标[i].GetComponent<MainController>().当前攻击力.Length != 0 && 影响目标[i].GetComponent<MainController>().当前攻击力[0] > 0.1f) {
                生成攻击力增益特效(影响目标[i], 2, 临时特效预制体, 攻击力增益, 3);
            }
        }
    }

    protected void 时间停止周围所有对手(GameObject 目标, GameObject[] 影响数组, float 时停秒数, float 当前范围, GameObject 临时特效预制体) {
        当前范围 += 2f;
        GameObject[] 影响目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);
        for (int i = 0; i < 影响目标.Length; i++) {
            // Like the buff, time-stop skips units with no real attack; it lasts 时停秒数.
            if (影响目标[i] != gameObject && 影响目标[i].GetComponent<MainController>().当前攻击力.Length != 0 && 影响目标[i].GetComponent<MainController>().当前攻击力[0] > 0.1f) {
                生成时停特效(影响目标[i], 时停秒数, 临时特效预制体, 3);
            }
        }
    }
    #endregion
    /// <summary>
    /// Uses up the single charge set in 通用初始化, then sets the 战吼 trigger as many times as
    /// MenuController.Instance.战吼次数 gives.
    /// </summary>
    protected void 战吼技能() {
        if (初始战吼次数 > 0) {
            初始战吼次数--;
            int 战吼 = MenuController.Instance.战吼次数;
            for (int i = 0; i < 战吼; i++) {
                anim.SetTrigger("战吼");
            }
        }
    }
    /// <summary>
    /// Assumes GridRow[0..5] are in rising y order. Each band is half-open except the top one,
    /// which includes its upper edge. Example: y between GridRow[2] and GridRow[3] gives row 2. A y
    /// outside all bands leaves 所在行 unchanged.
    /// </summary>
    private void 获取所在行() {
        if (GridManager.instance.GridRow[0].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[1].transform.position.y) {
            所在行 = 0;
        } else if (GridManager.instance.GridRow[1].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[2].transform.position.y) {
            所在行 = 1;
        } else if (GridManager.instance.GridRow[2].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[3].transform.position.y) {
            所在行 = 2;
        } else if (GridManager.instance.GridRow[3].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[4].transform.position.y) {
            所在行 = 3;
        } else if (GridManager.instance.GridRow[4].transform.position.y <= transform.position.y && transform.position.y <= GridManager.instance.GridRow[5].transform.position.y) {
            所在行 = 4;
        }
    }
    // 找出同行最近目标
    protected GameObject PVZ同行找到最近的敌人(GameObject[] 影响数组,bool 向左) {
        // Candidates must be alive, in the same row and on the chosen side: with 向左 true, x <= own
        // x. Unlike the 全战 searches, this leaves 当前敌人距离 untouched.
        if (影响数组.Length != 0) {
            GameObject 目标 = null;
            float 距离 = 99999f;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i] && 影响数组[i].GetComponent<MainController>().当前血量 > 0 && 所在行 == 影响数组[i].GetComponent<MainController>().所在行) {
                    // && binds tighter than ||, so each side test pairs with its own direction
                    // flag.
                    if (向左 && 影响数组[i].transform.position.x <= transform.position.x || !向左 && 影响数组[i].transform.position.x >= transform.position.x) {
                        float 自身到目标距离 = (transform.position - 影响数组[i].transform.position).sqrMagnitude; //平方运算，效率高
                        if (距离 > 自身到目标距离) {
                            距离 = 自身到目标距离;
                            目标 = 影响数组[i];
                        }
                    }
                }
            }
            return 目标;
        } else {
            return null;
        }
    }
    // 范围内筛选
    protected GameObject[] PVZ找到范围内的角色(GameObject 目标, GameObject[] 影响数组, float 当前攻击范围, bool 是否360,bool 是否跨行 ,bool 向左) {
        // The target only gates the search against null here; the filters are health, row (or
        // 是否跨行), straight-line range, and side (or 是否360).
        if (影响数组.Length != 0 && 目标) {
            Vector3 角色到目标 = 目标.transform.position - transform.position;
            float 角色到目标的距离 = 角色到目标.magnitude;
            GameObject[] 完成筛选 = new GameObject[0];
            int 数量 = 0;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i] && 影响数组[i].GetComponent<MainController>().当前血量 >0) { 
                    // 行数符合或能跨行
                    if (是否跨行 || 所在行 == 影响数组[i].GetComponent<MainController>().所在行) {
                        // 距离符合
                        if ((影响数组[i].transform.position - transform.position).magnitude < 当前攻击范围) {
                            // 方位符合
                            if (向左 && 影响数组[i].transform.position.x <= transform.position.x || !向左 && 影响数组[i].transform.position.x >= transform.position.x || 是否360) {
                                System.Array.Resize(ref 完成筛选, 完成筛选.Length + 1);
                                完成筛选[数量] = 影响数组[i];
                                数量++;
                            }
                        }
                    }
                }
            }
            return 完成筛选;
        } else {
            return null;
        }
    }

    // 面向目标
    protected void PVZ面向目标(bool 向左) {
        // 向左 flips the visual child to -180 and sets 朝向 to -1; otherwise it faces forward with 1.
        if (!向左) {
            transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
            朝向 = 1;
        } else {
            transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            朝向 = -1;
        }
    }

    // 僵尸普通移动
    protected void 僵尸普通移动(bool 本轮是否执行了动作, GameObject 目标, float 最大最小攻击距离, float 初始移动速度, bool 向左) {
        Vector3 起始位置 = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // The walk limits are rebuilt on the unit's own y and z so movement stays in its lane.
        左边边界坐标 = new Vector3(-100, transform.position.y, transform.position.z);
        右边边界坐标 = new Vector3(100, transform.position.y, transform.position.z);
        if (!本轮是否执行了动作) {
            if (向左) {
                if (目标) {
                    Vector3 目标位置 = new Vector3(目标.transform.position.x, transform.position.y, transform.position.z);
                    // The unit walks only while the x gap is greater than attack distance minus
                    // 0.1 and the target is ahead. Example: with attack distance 1.5, a gap of
                    // 1.45 keeps walking (1.45 > 1.4) and 1.35 stops.
                    if (Vector3.Distance(new Vector2(transform.position.x, 0), new Vector2(目标.transform.position.x, 0)) > 最大最小攻击距离-0.1 && 目标.transform.position.x < transform.position.x) {
                        anim.SetBool("run", true);
                        transform.position = Vector3.MoveTowards(起始位置, 目标位置, 初始移动速度 * Time.deltaTime);
                    } else {
                        anim.SetBool("run", false);
                    }
                } else {
                    anim.SetBool("run", true);
                    // With no target the unit walks toward x = -100 (or +100 in the other branch)
                    // at 初始移动速度 per second.
                    transform.position = Vector3.MoveTowards(transform.position, 左边边界坐标, 初始移动速度 * Time.deltaTime);
                }
            } else {
                if (目标) {
                    Vector3 目标位置 = new Vector3(目标.transform.position.x, transform.position.y, transform.position.z);
                    if (Vector3.Distance(new Vector2(transform.position.x, 0), new Vector2(目标.transform.position.x, 0)) > 最大最小攻击距离-0.1 && 目标.transform.position.x >= transform.position.x) {
                        anim.SetBool("run", true);
                        transform.position = Vector3.MoveTowards(起始位置, 目标位置, 初始移动速度 * Time.deltaTime);
                    } else {
                        anim.SetBool("run", false);
                    }
                } else {
                    anim.SetBool("run", true);
                    transform.position = Vector3.MoveTowards(transform.position, 右边边界坐标, 初始移动速度 * Time.deltaTime);
                }
            }
        }
    }

    // 产阳光
    protected void 产生阳光(GameObject 衍生物, GameObject 衍生物生成点) {
        // The sun is pooled, placed with 0 to 0.5 of random x offset, and restarted through
        // Sun.Start so a reused sun starts over.
        GameObject sun = PoolManager.Instance.GetObj(衍生物);
        sun.transform.SetParent(SunList.transform);
        sun.transform.position = 衍生物生成点.transform.position + new Vector3(Random.Range(0f, 0.5f), 0, 0);
        sun.GetComponent<Sun>().Start();
        sun.name = 衍生物.name;
    }

    // PVZAOE
    protected void PVZ普通AOE攻击(GameObject 目标, GameObject[] 影响数组, float 当前攻击力, float 当前攻击范围, bool 是否360, float 击退力, bool 是否跨行, bool 向左) {
        if (!目标 || 影响数组.Length == 0) {
            return;
        }
        // The PVZ versions widen the range by 3 and filter with 是否跨行 and 向左. The ground version
        // below skips flyers, while PVZ对空AOE攻击 hits them.
        当前攻击范围 += 3f;
        GameObject[] 影响目标 = PVZ找到范围内的角色(目标, 影响数组, 当前攻击范围, 是否360, 是否跨行, 向左);
        // Each target starts from the full values, so a dodge zeroes only its own hit.
        float 原攻击力 = 当前攻击力, 原击退力 = 击退力;
        for (int i = 0; i < 影响目标.Length; i++) {
            当前攻击力 = 原攻击力;
            击退力 = 原击退力;
            if (!影响目标[i].GetComponent<MainController>().is飞行系) {
                if (Random.Range(0f, 1f) < 影响目标[i].GetComponent<MainController>().当前闪避率) {
                    if (当前攻击力 != 0.1f) {
                        if (影响目标[i].GetComponent<MainController>().当前护甲 > 0 && 影响目标[i].GetComponent<MainController>().is护甲) {
                            影响目标[i].GetComponent<MainController>().当前护甲 -= 当前攻击力;
                        } else {
                            影响目标[i].GetComponent<MainController>().当前血量 -= 当前攻击力;
                        }
                    }
                } else {
                    当前攻击力 = 0;
                    击退力 = 0;
                }
                伤害文字(影响目标[i], 当前攻击力, 当前攻击范围, false, 击退力);
            }
        }
    }

    // PVZ对空
    protected void PVZ对空AOE攻击(GameObject 目标, GameObject[] 影响数组, float 当前攻击力, float 当前攻击范围, bool 是否360, float 击退力, bool 是否跨行, bool 向左) {
        if (!目标 || 影响数组.Length == 0) {
            return;
        }
        当前攻击范围 += 3f;
        GameObject[] 影响目标 = PVZ找到范围内的角色(目标, 影响数组, 当前攻击范围, 是否360, 是否跨行, 向左);
        // Each target starts from the full values, so a dodge zeroes only its own hit.
        float 原攻击力 = 当前攻击力, 原击退力 = 击退力;
        for (int i = 0; i < 影响目标.Length; i++) {
            当前攻击力 = 原攻击力;
            击退力 = 原击退力;
            if (Random.Range(0f, 1f) < 影响目标[i].GetComponent<MainController>().当前闪避率) {
                if (当前攻击力 != 0.1f) {
                    if (影响目标[i].GetComponent<MainController>().当前护甲 > 0 && 影响目标[i].GetComponent<MainController>().is护甲) {
                        影响目标[i].GetComponent<MainController>().当前护甲 -= 当前攻击力;
                    } else {
                        影响目标[i].GetComponent<MainController>().当前血量 -= 当前攻击力;
                    }
                }
            } else {
                当前攻击力 = 0;
                击退力 = 0;
            }
            伤害文字(影响目标[i], 当前攻击力, 当前攻击范围, false, 击退力);
        }
    }

    /// <summary>
    /// Required by IPointerDownHandler; a click on the unit does nothing here.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
    }

    #endregion
}
