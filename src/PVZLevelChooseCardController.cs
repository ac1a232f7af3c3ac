using UnityEngine;

/// <summary>
/// Level card in the PVZ level picker. SVPVZLevelChoose sets level on the prefab before cloning it.
/// </summary>
public class PVZLevelChooseCardController : MonoBehaviour
{
    public PVZLevel level;
}
