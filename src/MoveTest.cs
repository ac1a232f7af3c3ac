/*
 * Moves this object along an arc from jumpFrom's position to jumpTo's, both captured once in
 * Start, by stepping a timer each frame until it is within 0.5 units of the end.
 */
using UnityEngine;

public class MoveTest : MonoBehaviour
{
    //弧度用的几个必要参数
    public GameObject jumpFrom;
    public GameObject jumpTo;
    private Vector3 posStart;
    private Vector3 posEnd;
    public float flySpeed=20f;
    public float jumpTime = 100f;
    private float jumpTimer;

    private void Start()
    {
        posStart = jumpFrom.transform.position;
        posEnd = jumpTo.transform.position;
    }

    private void Update()
    {
        
        Jump();
    }

    //这个函数执行投射轨迹移动
    private void Jump()
    {
        // Vector2.Distance drops z, so only x and y decide arrival.
        if (Vector2.Distance(transform.position, posEnd) < 0.5f)
            return;

        jumpTimer += Time.deltaTime * flySpeed;
        //计算水平移动百分比
        float f = jumpTimer / jumpTime;
        //根据当前时间获得一个纵向偏移量，先上后下形成弧线
        float yield = jumpTimer - jumpTimer * f;
        //水平目标点与当前点的插值
        Vector3 targetpos = Vector3.Lerp(posStart, posEnd, f);
        //纵坐标做偏移
        transform.position = targetpos + yield * Vector3.up;
    }
}
