/*
 * Relays six fixed message names up the hierarchy with SendMessageUpwards, so a method of that
 * name on this object or an ancestor runs; a missing receiver is ignored.
 */
using UnityEngine;

public class Skill : MonoBehaviour
{
    private void 触发技能1攻击() {
        SendMessageUpwards("技能1攻击", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发技能2攻击() {
        SendMessageUpwards("技能2攻击", SendMessageOptions.DontRequireReceiver);

    }

    private void 触发技能3攻击() {
        SendMessageUpwards("技能3攻击", SendMessageOptions.DontRequireReceiver);

    }

    private void 触发技能4攻击() {
        SendMessageUpwards("技能4攻击", SendMessageOptions.DontRequireReceiver);

    }

    private void 触发变身() {
        SendMessageUpwards("变身", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发战吼() {
        SendMessageUpwards("战吼攻击", SendMessageOptions.DontRequireReceiver);
    }
}
