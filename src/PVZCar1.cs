using UnityEngine;
public class PVZCar1:CarController {
	// Use this for initialization
	protected override void Start () {
		base.Start();
		向左=false;
		小车移动速度=10f;
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}
	public override void 触发(GameObject 当前物体)
	{
		base.触发(当前物体);
		// Drives right at 10 units/s, and each enemy touched while driving loses 10 health.
		当前物体.GetComponent<MainController>().当前血量 -= 10;
	}
}
