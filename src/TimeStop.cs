/*
 * TempEffect subclass with no behaviour beyond the base drift and timeout.
 */
using UnityEngine;

public class TimeStop : TempEffect
{
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update() {
        base.Update();

    }
}
