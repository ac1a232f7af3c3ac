/*
 * Moves a projectile toward its target each frame and resolves the hit. A hit changes the target's
 * MainController armour or health, spawns floating damage text or a freeze effect, tints the
 * target, and returns the bullet to the pool. Subclasses call base.Update and then one hit routine
 * per frame. That routine moves the bullet, tests contact by distance or by TriggerBool, and sets
 * 击中 so the hit is applied once. Behaviour branches on MenuController.Instance.GameMode: "全战" aims
 * at a target point in 3D, while "PVZ" flies right along the bullet's grid row and hits whatever
 * OnTriggerEnter recorded in that row.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletController : MonoBehaviour
{
    public GameObject 目标;
    public Vector3 子弹发射坐标;
    public float 当前攻击力;
    public float speed;
    public float 击退力;
    public bool 击中;
    public GameObject 攻击者;
    protected float 攻击范围;
    public string 友方队名;
    public float 朝向;
    /// <summary>
    /// Lift added to a target's first grandchild position to form the aim point.
    /// </summary>
    private Vector3 坐标偏移 = new Vector3(0f, 1f, 0f);
    public Vector3 临时目标坐标;
    public Vector3 摄像机坐标;
    public Vector3 摄像机中心坐标;
    public Animator anim;
    /// <summary>
    /// End point for PVZ flight, set in Start at x = 29 at the bullet's own height.
    /// </summary>
    private Vector3 右边边界坐标;
    public float 持续时长;
    public GameObject 特效预制体;
    public float jumpTime;
    private float jumpTimer;
    /// <summary>
    /// Filled by 子弹找到范围内的角色 with the pool entries inside the blast radius; null when that pool was
    /// empty.
    /// </summary>
    public GameObject[] 目标数组;
    public GameObject PVZ临时目标;
    public float 自身离中轴距离;
    public float 目标离中轴距离;
    public GameObject 伤害;
    public int 所在行;
    /// <summary>
    /// Set by OnTriggerEnter; counts as contact even when the 0.5 distance check has not passed.
    /// </summary>
    protected bool TriggerBool;

    public virtual void Start() {
        // 全战 fixes 临时目标坐标 once here. 爆炸子弹击中, 子弹继续飞 and 面向目标 use that fixed point, while the
        // single-target routines recompute the aim point every frame.
        switch (MenuController.Instance.GameMode) {
            case "全战":
                临时目标坐标 = 目标.transform.GetChild(0).GetChild(0).position
                     + 坐标偏移;
                break;
            case "PVZ":
                // PVZ bullets keep their spawn height, so they travel along one row to x = 29.
                右边边界坐标 = new Vector3(29f, transform.position.y, 0f);
                break;
        }

        // Launch position is the start of the arc in parabolaFly.
        子弹发射坐标 = transform.position;
        攻击范围 = 2f;
        坐标偏移 = new Vector3(0f, 1f, 0f);
        anim = transform.GetChild(0).GetComponent<Animator>();
        击中 = false;
        TriggerBool = false;
        // Length of the arc in jumpTimer units; see parabolaFly.
        jumpTime = 30;
        jumpTimer = 0;
    }

    protected virtual void Update() {
        switch (MenuController.Instance.GameMode) {
            case "全战":
                // Both camera objects are looked up by name every frame, and 判断人物左右 reads their
                // positions to decide facing.
                摄像机坐标 = GameObject.Find("Main Camera").transform.position;
                摄像机中心坐标 = GameObject.Find("RoateCamera").transform.position;

                面向目标(临时目标坐标);
                break;

            case "PVZ":
                // The row index must be current before OnTriggerEnter compares it with the
                // collider's row.
                获取所在行();
                break;
        }
    }

    /// <summary>
    /// Single-target hit: each frame the bullet moves toward the target's aim point, and on contact
    /// (within 0.5 units or after a trigger) the hit is applied once. It lands only when a
    /// Random.Range(0,1) draw is below the target's 当前闪避率; it takes armour while 当前护甲 &gt; 0 and
    /// is护甲 is set, and health otherwise. When the draw does not land, attack and knockback are
    /// zeroed, so the damage text shows MISS and there is no push. A target at health 0 or below
    /// makes the bullet pool itself at once.
    /// </summary>
    protected void 普通子弹击中(GameObject 临时目标) {
        Vector3 v = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        if (临时目标.GetComponent<MainController>().当前血量 > 0) {
            if (!击中) transform.position = Vector3.MoveTowards(transform.position, v, speed * Time.deltaTime);
            if ((Mathf.Sqrt((transform.position - v).sqrMagnitude) < 0.5f || TriggerBool) && !击中) {
                if (Random.Range(0f, 1f) < 临时目标.GetComponent<MainController>().当前闪避率) {
                    if (临时目标.GetComponent<MainController>().当前护甲 > 0 && 临时目标.GetComponent<MainController>().is护甲) {
                        临时目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                    }
                    else {
                        临时目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                    }

                    受伤状态(目标);
                }
                else {
                    当前攻击力 = 0f;
                    击退力 = 0;
                }

                // 击中 stops further movement and blocks a second hit during the 0.5 s hit
                // animation.
                击中 = true;

                子弹伤害文字(临时目标, 当前攻击力, 攻击范围, false, 击退力);

                // With an Animator the hit animation plays for 0.5 s before pooling; without one
                // the bullet is pooled immediately.
                if (anim) {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else {
                    DestroyBullet();
                }
            }
        }
        else {
            DestroyBullet();
        }
    }

    /// <summary>
    /// Area hit: the bullet flies to the fixed 临时目标坐标, and within 0.5 units it gathers every entry
    /// of 影响数组 inside 爆炸范围 and rolls the same draw for each. An attack of exactly 0.1 deals no
    /// damage. Damage text appears only in 全战, where an unlanded draw is passed as 0.1 and 子弹伤害文字
    /// renders it blank. If 影响数组 is empty, 目标数组 is null and the bullet only plays its hit and
    /// pools.
    /// </summary>
    protected void 爆炸子弹击中(GameObject[] 影响数组, float 爆炸范围) {
        if (!击中) transform.position = Vector3.MoveTowards(transform.position, 临时目标坐标, speed * Time.deltaTime);
        if (Mathf.Sqrt((transform.position - 临时目标坐标).sqrMagnitude) < 0.5f && !击中) {
            子弹找到范围内的角色(临时目标坐标, 影响数组, 爆炸范围);
            if (目标数组 != null) {
                for (int i = 0; i < 目标数组.Length; i++) {
                    if (Random.Range(0f, 1f) < 目标数组[i].GetComponent<MainController>().当前闪避率) {
                        if (当前攻击力 != 0.1f) {
                            if (目标数组[i].GetComponent<MainController>().当前护甲 > 0 && 目标数组[i].GetComponent<MainController>().is护甲) {
                                目标数组[i].GetComponent<MainController>().当前护甲 -= 当前攻击力;
                            }
                            else {
                                目标数组[i].GetComponent<MainController>().当前血量 -= 当前攻击力;
                            }

                            受伤状态(目标数组[i]);
                        }
                        switch (MenuController.Instance.GameMode) {
                            case "PVZ":
                                break;
                            case "全战":
                                子弹伤害文字(目标数组[i], 当前攻击力, 攻击范围, false, 击退力);
                                break;
                        }
                    }
                    else {

                        switch (MenuController.Instance.GameMode) {
                            case "全战":
                                子弹伤害文字(目标数组[i], 0.1f, 攻击范围, false, 0);
                                break;
                            case "PVZ":
                                break;
                        }
                    }

                }
            }
            击中 = true;
            if (anim) {
                anim.SetTrigger("hit");
                Invoke("DestroyBullet", 0.5f);
            }
            else {
                DestroyBullet();
            }
        }
    }

    /// <summary>
    /// Same flow as 普通子弹击中, but a landed hit spawns the freeze effect and blue tint in place of red
    /// tint and damage text.
    /// </summary>
    protected void 冰冻子弹击中(GameObject 临时目标) {
        Vector3 v = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        if (临时目标.GetComponent<MainController>().当前血量 > 0) {
            if (!击中) transform.position = Vector3.MoveTowards(transform.position, v, speed * Time.deltaTime);
            if ((Mathf.Sqrt((transform.position - v).sqrMagnitude) < 0.5f || TriggerBool) && !击中) {
                if (Random.Range(0f, 1f) < 临时目标.GetComponent<MainController>().当前闪避率) {
                    if (临时目标.GetComponent<MainController>().当前护甲 > 0 && 临时目标.GetComponent<MainController>().is护甲) {
                        临时目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                    }
                    else {
                        临时目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                    }

                    生成冰冻特效(临时目标, 持续时长, 特效预制体, 3f);

                }
                else {
                    当前攻击力 = 0f;
                    击退力 = 0;
                }

                击中 = true;
                if (anim) {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else {
                    DestroyBullet();
                }
            }
        }
        else {
            DestroyBullet();
        }
    }

    /// <summary>
    /// Advances jumpTimer by deltaTime × speed and places the bullet on the straight line from
    /// startPos to the end object, raised by jumpTimer × (1 − progress). With jumpTime 30 the lift
    /// is 0 at both ends and peaks at 7.5 when jumpTimer is 15 (15 − 15 × 0.5). The end point is
    /// read on every call, so the arc follows a moving target.
    /// </summary>
    public void parabolaFly(Vector3 startPos, GameObject endPoint) {
        jumpTimer += Time.deltaTime * speed;

        float progress = jumpTimer / jumpTime;
        float height = jumpTimer - jumpTimer * progress;

        Vector3 linearPos = Vector3.Lerp(startPos, endPoint.transform.position, progress);
        transform.position = linearPos + height * Vector3.up;
    }

    /// <summary>
    /// Single-target hit along an arc from 子弹发射坐标. Contact is still tested against the aim point by
    /// the 0.5 distance or a trigger, and the outcome matches 普通子弹击中.
    /// </summary>
    public void 抛物线子弹击中(GameObject 临时目标)
    {
        Vector3 v = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        if (临时目标.GetComponent<MainController>().当前血量 > 0)
        {
            if (!击中) parabolaFly(子弹发射坐标, 临时目标);
            if ((Mathf.Sqrt((transform.position - v).sqrMagnitude) < 0.5f || TriggerBool) && !击中)
            {
                if (Random.Range(0f, 1f) < 临时目标.GetComponent<MainController>().当前闪避率)
                {
                    if (临时目标.GetComponent<MainController>().当前护甲 > 0 && 临时目标.GetComponent<MainController>().is护甲)
                    {
                        临时目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                    }
                    else
                    {
                        临时目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                    }

                    受伤状态(目标);
                }
                else
                {
                    当前攻击力 = 0f;
                    击退力 = 0;
                }

                击中 = true;

                子弹伤害文字(临时目标, 当前攻击力, 攻击范围, false, 击退力);

                if (anim)
                {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }
        else
        {
            DestroyBullet();
        }
    }

    /// <summary>
    /// Flies straight to 临时目标坐标 with no hit and pools the bullet within 0.5 units.
    /// </summary>
    public void 子弹继续飞() {
        transform.position = Vector3.MoveTowards(transform.position, 临时目标坐标, speed * Time.deltaTime);
        if (Vector3.Distance(临时目标坐标, transform.position) < 0.5f) { DestroyBullet(); }

    }

    //普通PVZ子弹击中
    protected void PVZ普通子弹击中() {
        // Flies right toward 右边边界坐标 until a trigger has recorded PVZ临时目标. It then applies the hit
        // once to a living target using the same draw and armour rules, shows blank damage text
        // (0.1) carrying the knockback, and pools after 0.5 s. A bullet that comes within 0.5 of
        // the boundary without a trigger is pooled.
        if (!击中) transform.position = Vector3.MoveTowards(transform.position, 右边边界坐标, speed * Time.deltaTime);
        float 距离差值 = Mathf.Sqrt((transform.position - 右边边界坐标).sqrMagnitude);
        if (TriggerBool && PVZ临时目标) {
            Vector3 v = PVZ临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
            if (!击中 && PVZ临时目标 && PVZ临时目标.GetComponent<MainController>().当前血量 > 0) {
                if (Random.Range(0f, 1f) < PVZ临时目标.GetComponent<MainController>().当前闪避率) {
                    if (PVZ临时目标.GetComponent<MainController>().当前护甲 > 0 && PVZ临时目标.GetComponent<MainController>().is护甲) {
                        PVZ临时目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                    }
                    else {
                        PVZ临时目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                    }
                }
                else {
                    当前攻击力 = 0f;
                    击退力 = 0;
                }


                击中 = true;
                子弹伤害文字(PVZ临时目标, 0.1f, 攻击范围, false, 击退力);
                anim.SetTrigger("hit");
                Invoke("DestroyBullet", 0.5f);


            }
        }
        else if (距离差值 < 0.5) {
            DestroyBullet();

        }
    }

    //冰冻PVZ子弹击中
    protected void PVZ冰冻子弹击中() {
        // Same as PVZ普通子弹击中, but in place of damage text it spawns the freeze effect, whether or
        // not the draw lands.
        if (!击中) transform.position = Vector3.MoveTowards(transform.position, 右边边界坐标, speed * Time.deltaTime);
        float 距离差值 = Mathf.Sqrt((transform.position - 右边边界坐标).sqrMagnitude);
        if (TriggerBool && PVZ临时目标) {
            Vector3 v = PVZ临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
            if (!击中 && PVZ临时目标 && PVZ临时目标.GetComponent<MainController>().当前血量 > 0) {
                if (Random.Range(0f, 1f) < PVZ临时目标.GetComponent<MainController>().当前闪避率) {
                    if (PVZ临时目标.GetComponent<MainController>().当前护甲 > 0 && PVZ临时目标.GetComponent<MainController>().is护甲) {
                        PVZ临时目标.GetComponent<MainController>().当前护甲 -= 当前攻击力;
                    }
                    else {
                        PVZ临时目标.GetComponent<MainController>().当前血量 -= 当前攻击力;
                    }
                }
                else {
                    当前攻击力 = 0f;
                    击退力 = 0;
                }


                击中 = true;
                生成冰冻特效(PVZ临时目标, 持续时长, 特效预制体, 3f);

                anim.SetTrigger("hit");
                Invoke("DestroyBullet", 0.5f);


            }
        }
        else if (距离差值 < 0.5) {
            DestroyBullet();

        }
    }

    //转向目标
    protected void 面向目标(Vector3 目标坐标) {
        // 朝向 = 1 leaves the sprite unrotated and −1 turns it 180° about y; the value is passed on
        // to each damage text.
        if (判断人物左右(目标坐标)) {
            transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
            朝向 = 1;
        }
        else {
            transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
            朝向 = -1;
        }
    }

    /// <summary>
    /// 中轴k and 中轴b are the x and z of the camera's offset from RoateCamera, and each distance is
    /// the signed distance of (x, z) from the line z = (b/k)·x through the world origin. Zero
    /// components become −0.1 to avoid dividing by zero, and the comparison flips with the sign of
    /// 中轴k. Example: k = 2, b = 2 gives slope 1, so a point at x = 3, z = 1 lies (3 − 1)/√2 ≈ 1.41
    /// from the line.
    /// </summary>
    private bool 判断人物左右(Vector3 目标坐标) {
        float 中轴k = 摄像机坐标.x - 摄像机中心坐标.x;
        if (中轴k == 0) { 中轴k = -0.1f; }
        float 中轴b = 摄像机坐标.z - 摄像机中心坐标.z;
        if (中轴b == 0) { 中轴b = -0.1f; }
        自身离中轴距离 = ((中轴b / 中轴k) * transform.position.x - transform.position.z) / Mathf.Sqrt((中轴b * 中轴b) / (中轴k * 中轴k) + 1);
        目标离中轴距离 = ((中轴b / 中轴k) * 目标坐标.x - 目标坐标.z) / Mathf.Sqrt((中轴b * 中轴b) / (中轴k * 中轴k) + 1);
        if (中轴k <= 0) {
            if (自身离中轴距离 <= 目标离中轴距离) {
                return true;
            }
            else {
                return false;
            }
        }
        else {
            if (自身离中轴距离 <= 目标离中轴距离) {
                return false;
            }
            else {
                return true;
            }
        }
    }

    //伤害文字
    protected void 子弹伤害文字(GameObject 目标, float 造成伤害, float 攻击范围, bool 正负, float 击退力) {
        // Spawns the 伤害 prefab as a child of the target at its first grandchild with ±0.1 x
        // jitter. A value of 0 shows MISS and 0.1 shows a blank; anything else is rounded by f0,
        // so 12.6 becomes "-13" or "+13". Only damage from 红队 or 蓝队 gets a team colour and a 伤害反馈
        // call on the target.
        GameObject damage = Instantiate(伤害, 目标.transform.GetChild(0).GetChild(0).position +
            new Vector3(Random.Range(-0.1f, 0.1f), 0, 0), 目标.transform.rotation, 目标.transform);
        if (造成伤害 != 0 && 造成伤害 != 0.1f) {
            if (正负) {
                damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "+" + 造成伤害.ToString("f0");
                damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else {
                damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "-" + 造成伤害.ToString("f0");
                switch (友方队名) {
                    case "红队":
                        damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.red;
                        目标.GetComponent<MainController>().伤害反馈(攻击者, 造成伤害);
                        break;
                    case "蓝队":
                        damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.blue;
                        目标.GetComponent<MainController>().伤害反馈(攻击者, 造成伤害);
                        break;
                }
            }
        }
        else if (造成伤害 == 0) {
            damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "MISS";
            damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
        }
        else if (造成伤害 == 0.1f) {
            damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = " ";
            damage.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
        }

        // DamageWord uses these values to push the target away from 攻击者 while the text lives.
        damage.GetComponent<DamageWord>().朝向 = 朝向;
        damage.GetComponent<DamageWord>().击退力 = 击退力;
        damage.GetComponent<DamageWord>().攻击者 = 攻击者;

        damage.GetComponent<DamageWord>().攻击范围 = 攻击范围;
    }

    //生成冰冻特效
    protected void 生成冰冻特效(GameObject 当前目标, float 持续时长, GameObject 临时特效预制体, float speed) {
        // The effect is parented under the target's first child's second child. Its duration is
        // set before its Start runs, because TempEffect schedules its own destruction from 持续时长
        // there.
        GameObject freeze = Instantiate(临时特效预制体, 当前目标.transform.GetChild(0).GetChild(0).position +
            new Vector3(Random.Range(-0.5f, 0.5f), 0, 0), 当前目标.transform.rotation, 当前目标.transform.GetChild(0).GetChild(1));
        freeze.GetComponent<TempEffect>().特效名称 = "冰冻特效";
        freeze.GetComponent<TempEffect>().持续时长 = 持续时长;
        freeze.GetComponent<TempEffect>().创建者 = 攻击者;
        freeze.GetComponent<TempEffect>().speed = speed;
        冰冻状态(当前目标);
    }

    //获取爆炸伤害的目标
    protected void 子弹找到范围内的角色(Vector3 临时目标坐标, GameObject[] 影响数组, float 爆炸范围) {
        // Keeps entries whose first grandchild lies strictly within 爆炸范围, comparing squared
        // distances. With 爆炸范围 3, an entry 2.9 units away is kept and one 3 units away is not.
        // Null entries are skipped, and the array grows by one per match, so it can end empty but
        // not null.
        if (影响数组.Length != 0) {
            目标数组 = new GameObject[0];
            int j = 0;
            for (int i = 0; i < 影响数组.Length; i++) {
                if (影响数组[i]) {
                    if ((临时目标坐标 - 影响数组[i].transform.GetChild(0).GetChild(0).position).sqrMagnitude < 爆炸范围 * 爆炸范围) {
                        System.Array.Resize(ref 目标数组, 目标数组.Length + 1);
                        目标数组[j] = 影响数组[i];
                        j++;
                    }
                }
            }
        }
        else {
            // Null tells 爆炸子弹击中 to skip its damage loop.
            目标数组 = null;
        }

    }

    //受击反馈
    protected void 受伤状态(GameObject 目标) {
        // A property block tints only this renderer, without changing the shared material.
        MaterialPropertyBlock props = new MaterialPropertyBlock();
        props.SetColor("_FillColor", Color.red);//修改颜色
        props.SetFloat("_FillPhase", 0.5f);//修改受击时间
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(props);
    }

    //冰冻状态
    protected void 冰冻状态(GameObject 目标) {
        MaterialPropertyBlock props = new MaterialPropertyBlock();
        props.SetColor("_FillColor", Color.blue);//修改颜色
        props.SetFloat("_FillPhase", 0.5f);//修改受击时间
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(props);
    }

    //查看子弹在第几行
    private void 获取所在行() {
        // Rows are bands between consecutive GridRow y values, lower bound inclusive, and the top
        // band also includes GridRow[5]. With row ys 0, 2, 4, 6, 8, 10, a y of 3 gives row 1. A y
        // outside every band leaves 所在行 unchanged.
        if (GridManager.instance.GridRow[0].transform.position.y <= transform.position.y &&
            transform.position.y < GridManager.instance.GridRow[1].transform.position.y) {

            所在行 = 0;
        }
        else if (GridManager.instance.GridRow[1].transform.position.y <= transform.position.y &&
            transform.position.y < GridManager.instance.GridRow[2].transform.position.y) {

            所在行 = 1;
        }
        else if (GridManager.instance.GridRow[2].transform.position.y <= transform.position.y &&
            transform.position.y < GridManager.instance.GridRow[3].transform.position.y) {
            所在行 = 2;
        }
        else if (GridManager.instance.GridRow[3].transform.position.y <= transform.position.y &&
            transform.position.y < GridManager.instance.GridRow[4].transform.position.y) {

            所在行 = 3;
        }
        else if (GridManager.instance.GridRow[4].transform.position.y <= transform.position.y &&
            transform.position.y <= GridManager.instance.GridRow[5].transform.position.y) {

            所在行 = 4;
        }
    }

    public void DestroyBullet() {
        // Cancelling pending Invokes keeps a delayed DestroyBullet from running again on the
        // pooled object.
        StopAllCoroutines();
        CancelInvoke();
        // Update(0) applies pending Animator state changes before the object goes back to the
        // pool.
        if (anim) { anim.Update(0); }

        PoolManager.Instance.Pushobj(gameObject);
    }

    private void OnTriggerEnter(Collider other) {
        // Records an enemy (tag differs from 友方队名) in the same grid row with health above 0; a
        // later trigger replaces the recorded target.
        if (other.tag != 友方队名 && other.GetComponent<MainController>().所在行 == 所在行 && other.GetComponent<MainController>().当前血量 > 0) {
            TriggerBool = true;
            PVZ临时目标 = other.gameObject;
        }
    }
}
