/*
 * Freeze bullet: each frame it runs the base update, then the freeze hit routine for the current
 * mode. In 全战 a missing target pools it immediately.
 */
using UnityEngine;

public class 冰冻子弹 : BulletController
{
    public override void Start() {
        base.Start();
    }

    protected override void Update() {
        base.Update();
        switch (MenuController.Instance.GameMode) {
            case "全战":
                if (目标)
                {
                    冰冻子弹击中(目标);
                }
                else
                {
                    DestroyBullet();
                }
                break;

            case "PVZ":
                PVZ冰冻子弹击中();
                break;
        }
        
    }
}
