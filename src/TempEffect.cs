/*
 * Base for timed effects: picks a random rise speed, drifts upward each frame, and destroys itself
 * after 持续时长.
 */
using UnityEngine;

public class TempEffect : MonoBehaviour
{
    public float speed;
    public float 持续时长;
    public string 特效名称;
    public GameObject 创建者;

    private float[] 当前攻击力;

    protected virtual void Start() {
        speed = Random.Range(0.1f, 0.5f);
        Destroy(gameObject, 持续时长);
    }

    protected virtual void Update() {
        transform.Translate(Vector3.up * Time.deltaTime * speed);
    }

    private void OnDestroy() {

    }

}
