/*
 * Moves a cart along x once it is triggered, and base class for carts whose effect on contact is
 * defined by overriding 触发. Every frame it works out which of five grid rows it is in from the row
 * markers' y positions; in PVZ level mode a blue team object in the same row starts it driving and
 * receives the effect.
 */
using UnityEngine;
public class CarController : MonoBehaviour {
	public bool driving;
	public bool 向左;
	public Vector3 左边边界坐标;
	public Vector3 右边边界坐标;
	public float 小车移动速度;
	public float 朝向;
	public int 所在行;
	// Use this for initialization
	protected virtual void Start () {
		driving = false;
		// The bounds are 100 units either side on x, at the cart's starting y and z, so
		// MoveTowards never moves it off its row.
		左边边界坐标 = new Vector3(-100f,transform.position.y,transform.position.z);
		右边边界坐标 = new Vector3(100f,transform.position.y,transform.position.z);
	}
	// Update is called once per frame
	protected virtual void Update () {
		获取所在行();
		if(driving)
		{
			移动(向左);
			// Assumes the first child holds an Animator with a "run" bool.
			transform.GetChild(0).GetComponent<Animator>().SetBool("run",true);
		}
	}
	void 获取所在行()
	{
		// Row i covers y from marker i up to but not including marker i+1; the last row also
		// includes marker 5. A y outside all rows keeps the previous value, starting at 0.
		if(GridManager.instance.GridRow[0].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[1].transform.position.y)
		{
			所在行=0;
		}
		else if(GridManager.instance.GridRow[1].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[2].transform.position.y)
		{
			所在行=1;
		}
		else if(GridManager.instance.GridRow[2].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[3].transform.position.y)
		{
			所在行=2;
		}
		else if(GridManager.instance.GridRow[3].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[4].transform.position.y)
		{
			所在行=3;
		}
		else if(GridManager.instance.GridRow[4].transform.position.y <= transform.position.y && transform.position.y <= GridManager.instance.GridRow[5].transform.position.y)
		{
			所在行=4;
		}
	}
	void OnTriggerEnter(Collider other)
    {
        // The first check starts the cart; the second then runs on the same contact because
        // driving is now true, so the first object hit also gets the effect.
        if(other.tag == "蓝队" && PVZGameManager.Instance.PVZGameMode == "Level" && other.gameObject.GetComponent<MainController>().所在行 == 所在行 && driving == false)
        {
            driving = true;
        }
		if(other.tag == "蓝队" && PVZGameManager.Instance.PVZGameMode == "Level" && other.gameObject.GetComponent<MainController>().所在行 == 所在行 && driving == true)
        {
            触发(other.gameObject);
        }
    }
	public virtual void 触发(GameObject 当前物体)
	{
	}
	void 移动(bool 向左)
	{
		if(!向左)
		{
			// 朝向 records the facing, 1 to the right and -1 to the left, with the model turned 180
			// degrees for left.
			transform.position = Vector3.MoveTowards(transform.position,右边边界坐标,小车移动速度*Time.deltaTime);
			transform.localEulerAngles = new Vector3(0,0,0);
			朝向 = 1f;
		}
		else
		{
			transform.position = Vector3.MoveTowards(transform.position,左边边界坐标,小车移动速度*Time.deltaTime);
			transform.localEulerAngles = new Vector3(0,-180,0);
			朝向 = -1f;
		}
	}
}
