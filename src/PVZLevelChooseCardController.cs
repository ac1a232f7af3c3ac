using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Level card in the PVZ level picker. SVPVZLevelChoose sets level on the prefab before cloning it.
/// A level whose number is not in the player's PVZLevelList is locked: grey, and a click does
/// nothing. An unlocked card becomes the current level and opens the PVZ scene.
/// </summary>
public class PVZLevelChooseCardController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public PVZLevel level;
    public Text levelName;
    public bool isLock;
    public GameManagerConf gameManagerConf;

    private void Awake()
    {
        初始值();
    }

    private void 初始值()
    {
        // Runs from Awake during Instantiate, so level must be set on the template beforehand.
        levelName.text = level.levelName;
        isLock = !MenuController.Instance.playerconf.PVZLevelList.Contains(level.level);
        if (isLock)
        {
            GetComponent<Image>().color = Color.gray;
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }

    public void LevelSelected()
    {
        if (isLock)
        {
            return;
        }
        gameManagerConf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        gameManagerConf.currPVZLevel = level;
        gameManagerConf.PVZGameMode = "Level";
        PoolManager.Instance.Clear();//清空对象池
        SceneManager.LoadScene("PVZ");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = new Vector2(1.05f, 1.05f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = new Vector2(1, 1);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        LevelSelected();
    }
}
