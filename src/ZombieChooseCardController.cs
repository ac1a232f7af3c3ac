/*
 * Shows the picture of a zombie role object in the zombie pick list. role must be set before
 * Awake, which SVZombie does on the template. The selection and pointer handlers do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ZombieChooseCardController : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{

    public GameObject role;
    public string roleName;
    public Image Picture;
    //点击选择
    public GameObject StartGame;

    private void Awake()
    {
        StartGame = GameObject.Find("StartGame");
       

        初始值();
    }

    void Update()
    {
        
    }
    private void 初始值()
    {
        Picture.sprite = role.GetComponent<MainController>().role.roleImg;
    }

    public void ZombieSelected()
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

}
