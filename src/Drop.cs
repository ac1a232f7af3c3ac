/*
 * Animates a pooled drop item: it flies from its start position to a jittered target along an arc
 * while spinning, and returns itself to PoolManager after 1.5 seconds.
 */
using UnityEngine;
public class Drop : MonoBehaviour
{
    public Vector3 startPos;
    public Vector3 dropSet;//下落设置信息
    public float flySpeed = 20f;
    public float jumpTime = 40f;
    public int sort;
    private float angle;
    private bool angleTo;
    private float jumpTimer;
    // Use this for initialization
    public void Start()
    {
        Invoke("DestroyDrop", 1.5f);
        // Random x offset of up to 2 units either way, so drops from the same spot spread out.
        dropSet = new Vector3(dropSet.x+Random.Range(-2f,2f), dropSet.y,dropSet.z);
        switch(MenuController.Instance.GameMode){
            case "全战":
                break;
            case "PVZ":
                transform.GetComponent<SpriteRenderer>().sortingOrder=sort;
                break;
        }
        angleTo = Random.Range(-1f,1f) > 0f;
        startPos = transform.position;
        // These fixed values override the field defaults and inspector, so the arc always takes
        // one second.
        flySpeed = 10;
        jumpTime = 10;
        jumpTimer = 0f;
    }

    void Update()
    {
        
        parabolaFly(startPos,dropSet);
        if(angleTo)
        {
            angle += Time.deltaTime*70;
        }
        else
        {
            angle -= Time.deltaTime*70;
        }
        transform.rotation = Quaternion.Euler(0,0,angle);
        
    }


    public void parabolaFly(Vector3 startPos, Vector3 endPoint)
    {
        // Stops once within 0.5 of the target, measured in x and y only.
        if(Vector2.Distance(transform.position, endPoint)<0.5)
        {
            return;
        }

        jumpTimer += Time.deltaTime * this.flySpeed;
        // Worked example: at 0.5 s jumpTimer is 5, percent 0.5 and height 5 minus 2.5, giving 2.5
        // above the straight line; at 1 s height is 0 at the end point.
        float percent = this.jumpTimer / this.jumpTime;  // 计算开始点到结束点的过程的百分比多少
        float height = jumpTimer - jumpTimer * percent; // 开口向下的曲线顶点为1,在0-1时的曲线纵坐标取值

        Vector3 pos1 = Vector3.Lerp(startPos, endPoint, percent);   // 中间坐标
        this.transform.position = pos1 + height * Vector3.up;    // 修改实际坐标

    }

    /// <summary>
    /// Cancels the pending invoke and any coroutines before pooling so a reused object starts
    /// clean.
    /// </summary>
    protected void DestroyDrop()
    {
        StopAllCoroutines();
        CancelInvoke();
        PoolManager.Instance.Pushobj(gameObject);
    }
    
}
