/*
 * Floating damage text that drifts upward with random sideways jitter and is destroyed after 0.5
 * s. While alive it sets its parent's MainController damageing flag for the first 0.3 s and, when
 * given knockback, pushes that parent away from 攻击者.
 */
using UnityEngine;

public class DamageWord : MonoBehaviour
{
    public float speed;
    public float time;
    public float 朝向;
    public float 击退力;
    public GameObject 攻击者;

    public float 攻击范围;
    public GameObject[] 身体数组;
    private float 目标距离;
    private Vector3 方向;

    private void Start() {
        speed = Random.Range(1f, 3f);
        Destroy(gameObject, 0.5f);
        time = 0;
    }
    private void Update() {
        transform.Translate(new Vector3(Random.Range(-2f, 2f), 1f, 0f) * Time.deltaTime * speed);

        time += Time.deltaTime;

        击退(朝向, 击退力);

        if (time <= 0.3f) {
            transform.parent.GetComponent<MainController>().damageing = true;
        }
        if (time >= 0.3f) {
            transform.parent.GetComponent<MainController>().damageing = false;
        }
    }

    protected void 正常状态() {
        MaterialPropertyBlock props = new MaterialPropertyBlock();
        props.SetColor("_FillColor", Color.white);//修改颜色
        props.SetFloat("_FillPhase", 0f);//修改受击时间
        transform.parent.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(props);
    }



    /// <summary>
    /// Pushes the parent only while the attacker is within 攻击范围 + 击退力 (range 2 and force 1 give
    /// under 3 units). The push moves up to deltaTime × 击退力 per frame and is skipped when is无法击退 is
    /// set.
    /// </summary>
    private void 击退(float 朝向, float 击退力) {
        计算距离();

        if (击退力 != 0 && 目标距离 < 攻击范围 + 击退力) {
            if (!transform.parent.gameObject.GetComponent<MainController>().is无法击退) {
                transform.parent.localPosition = Vector3.MoveTowards(transform.parent.localPosition,
                     transform.parent.localPosition - new Vector3(方向.x, 0, 方向.z),
                      Time.deltaTime * 击退力);
            }

        }


    }
    protected void 计算距离() {
        if (攻击者)
        {
            目标距离 = Mathf.Sqrt((transform.position - 攻击者.transform.position).sqrMagnitude);
            方向 = (攻击者.transform.position - transform.position) / 目标距离;
        }
        else
        {
            // With no attacker, the large distance keeps the knockback check false.
            目标距离 = 99999;
            方向 = new Vector3(0, 0, 0);
        }

    }

    private void OnDestroy() {
    }
}
