/*
 * Lets the shovel remove placed units. ShovelObj arms it, and each frame the end of the first
 * touch casts a ray from the main camera at the pointer position and calls 移除 on the hit unit's
 * MainController. In "SandBox" mode units of either team can be removed; in "Level" mode only the
 * player's "红队" units can.
 */
using UnityEngine;
using BribevanServices;

public class ShovelController : MonoBehaviour
{
    public string curObj;
    public Camera 主摄像机;
    private void Start()
    {
        主摄像机 = MenuController.Instance.主摄像机;
    }

    private void Update()
    {
        Click();
    }
    //选中铲子
    public void ShovelObj()
    {
        // "铲子" is the name ClickGet treats as the shovel.
        curObj = "铲子";
    }

    private void Click()
    {
        // Touches are ignored until ShovelObj sets curObj.
        if(curObj == "")
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended))
            {
                ClickGet();
            }
        }
    }
    private void ClickGet()
    {
        RaycastHit raycastHit;
        // The ray uses Input.mousePosition, not the touch's own position.
        if (Physics.Raycast(主摄像机.ScreenPointToRay(Input.mousePosition), out raycastHit))
        {
            switch (PVZGameManager.Instance.PVZGameMode)
            {
                case "SandBox":
                    if (curObj == "铲子")
                    {
                        if (raycastHit.collider.gameObject.tag == "红队")
                        {
                            raycastHit.collider.gameObject.GetComponent<MainController>().移除();
                        }else if(raycastHit.collider.gameObject.tag == "蓝队")
                        {
                            raycastHit.collider.gameObject.GetComponent<MainController>().移除();
                        }
                    }
                    break;
                case "Level":
                    if (curObj == "铲子" && raycastHit.collider.gameObject.tag =="红队")
                    {

                            raycastHit.collider.gameObject.GetComponent<MainController>().移除();
                    }
                    break;
                default: break;
            }
        }
    }
}
