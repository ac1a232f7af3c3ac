/*
 * Moves this object across the x-z plane with the Horizontal and Vertical axes, relative to the
 * direction from its first child, the camera, towards it. Vertical moves along that direction and
 * Horizontal along its sideways direction.
 */
using UnityEngine;

public class RoateCamera : MonoBehaviour
{
    public float speed;
    public float H;
    public float V;
    public Vector3 摄像机坐标;
    public float 两点距离;
    public Vector3 方向单位向量;
    void Start()
    {
        speed = 20;
    }

    void Update()
    {
        摄像机坐标 = transform.GetChild(0).position;
        // Length of the camera-to-object vector; a zero length would make the division below give
        // NaN.
        两点距离 = Mathf.Sqrt((transform.position - 摄像机坐标).sqrMagnitude);
        //方向单位向量：由任意对象指向当前物体的单位向量
        方向单位向量 = (transform.position - 摄像机坐标)/两点距离;
        // Axis times deltaTime times speed, e.g. full input at 0.02 s per frame moves 0.4 units.
        H = Input.GetAxis("Horizontal") * Time.deltaTime * speed;
        V = Input.GetAxis("Vertical") * Time.deltaTime * speed;
        //主角方向向量分解:V方向上偏移值
        Vector3 v方向 = V * 方向单位向量;
        
        //h方向偏移值：当前物体的上一次位置，加上欲移动到的位置的垂直于我指向他的向量的一个向量（这个向量是相机正前方的垂直于我指向他的向量）
        Vector3 h方向;
        if((方向单位向量.x > 0 && 方向单位向量.z > 0)||(方向单位向量.x < 0 && 方向单位向量.z < 0)){
            // (z, 0, -x) turns the direction 90 degrees in the x-z plane, e.g. forward (0,0,1)
            // gives (1,0,0).
            h方向 = H*new Vector3(方向单位向量.z,0,-方向单位向量.x);
        }else{
            h方向 = H*new Vector3(方向单位向量.z,0,-方向单位向量.x);
        }
        
        Vector3 moveVector = v方向 + h方向;
        
        //主角的向摄像机方向进一步偏移，便是主角位置
        transform.Translate(moveVector.x, 0, moveVector.z);
    }
}
