/*
 * Each frame turns every child of this object to an orientation chosen by MenuController's
 * GameMode. In "全战" the children copy the main camera's rotation so they face it. In "PVZ" they
 * are held at a fixed 90-degree tilt about the x axis. Any other mode leaves them as they are.
 */
using UnityEngine;
using BribevanServices;

public class FacingCamera : MonoBehaviour
{
    private Transform[] childs;

    void Start()
    {
        childs = new Transform[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            childs[i] = transform.GetChild(i);
        }
    }

    private void Update()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).rotation = Camera.main.transform.rotation;
                }

                break;

            case "PVZ":
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).rotation = new Quaternion(0.7071f,0,0,0.7071f);
                }

                break;

            default: break;
        }

    }
}
