/*
 * Area bullet that runs the blast hit against 影响数组 within 爆炸范围 each frame.
 */
using UnityEngine;

public class 爆炸子弹 : BulletController
{
    public float 爆炸范围;
    public GameObject[] 影响数组;
    public override void Start() {
        base.Start();
    }

    protected override void Update() {
        base.Update();
        爆炸子弹击中(影响数组, 爆炸范围);
    }
}
