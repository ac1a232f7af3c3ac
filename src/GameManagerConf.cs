/*
 * Asset holding the two chosen game-mode strings and the current all-star and PVZ level assets.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "GameManagerConf", menuName = "GameManagerConf")]
public class GameManagerConf : ScriptableObject
{
    public string ASGameMode;
    public AllStarLevel currASLevel;
    public string PVZGameMode;
    public PVZLevel currPVZLevel;
}
