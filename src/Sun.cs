/*
 * Controls one collectible sun. From Start it moves toward a point 0.6 units right of and 1.5
 * units below where it appeared, and once clicked it heads for the fixed point (-7, 20, 0)
 * instead. Within 4 units of that point it adds 25 to SunManager and goes back to the PoolManager.
 * Unclicked suns return to the pool after 5 seconds.
 */
using UnityEngine;

using UnityEngine.UI;
using BribevanServices;
using Monster;
using util;
using DG.Tweening;

public class Sun : MonoBehaviour
{
    bool isFlying;//当阳光飞起来时，只允许通过运动消失
    public static Sun instance;
    public Vector3 sunrise, sunset;
    public Vector3 sunUI;//阳光最终达到的位置
    Vector3 sunNumPos;

    private void Awake()
    {
        instance = this;
    }
    public void Start()
    {
        isFlying = false;

        sunrise = transform.position;
        sunset = transform.position + new Vector3(0.6f, -1.5f, 0);
        sunUI = new Vector3(-7, 20, 0);
        Invoke("DestroySun", 5);
    }

    private void Update()
    {
        if (isFlying)
        {
            // Each frame the current target is handed to BezierCurve.DoLerpMotion.
            BezierCurve.DoLerpMotion(this, sunUI, new Vector3(1, 1, 0));
        }
        else
        {
            BezierCurve.DoLerpMotion(this, sunset, new Vector3(1, 1, 0));
        }
        //计算阳光到固定位置的距离
        if (Vector3.Distance(sunUI, this.transform.position) < 4)
        {
            SunManager.instance.sunNum += 25;
            SunManager.instance.sunNumText.text = SunManager.instance.sunNum.ToString();
            StopAllCoroutines();
            CancelInvoke();
            PoolManager.Instance.Pushobj(this.gameObject);
        }
    }

    //阳光消失
    void OnMouseDown()
    {
        isFlying = true;
        AudioManager.Instance.PlayEFAudio(GameManager.Instance.AudioConf.收集阳光);
    }


    protected void DestroySun()
    {
        // A clicked sun is left to finish its flight and is pooled only on arrival, so its 25 is
        // still added.
        if (!isFlying)
        {
            StopAllCoroutines();
            CancelInvoke();
            PoolManager.Instance.Pushobj(this.gameObject);
        }
    }

}
