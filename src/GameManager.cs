/*
 * Registers itself as the static Instance in Awake, then loads GameConf and AudioConf from
 * Resources in Start, so both properties stay null until Start has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public static GameManager Instance;
    public GameConf GameConf { get; private set; }
    public AudioConf AudioConf { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        GameConf = Resources.Load<GameConf>("GameConf/GameConf");
        AudioConf = Resources.Load<AudioConf>("GameConf/AudioConf");
    }
}
