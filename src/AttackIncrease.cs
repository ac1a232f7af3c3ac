/*
 * TempEffect with a 攻击力增益 field; otherwise only the base drift and timeout.
 */
using UnityEngine;

public class AttackIncrease : TempEffect
{
    public float 攻击力增益;
    protected override void Start() {
        base.Start();
    }
    protected override void Update() {
        base.Update();
    }
}
