/*
 * Arcing bullet: after the base update it runs the parabolic hit in both modes. A missing target
 * pools it in 全战, but in PVZ the bullet is left as it is.
 */
using UnityEngine;

public class 普通抛物线子弹 : BulletController
{
    public override void Start() {
        base.Start();
    }

    protected override void Update() {
        base.Update();
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标)
                {
                    抛物线子弹击中(目标);
                }
                else
                {
                    DestroyBullet();
                }
                break;

            case "PVZ":
                if (目标)
                {
                    抛物线子弹击中(目标);
                }
                break;
        }
       
    }
}
