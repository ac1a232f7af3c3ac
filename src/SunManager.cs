/*
 * Holds the player's sun count, starting at 50, and copies it to the "阳光数量" text every frame, so
 * other code can change sunNum directly.
 */
using UnityEngine;
using BribevanServices;
using UnityEngine.UI;

public class SunManager : MonoBehaviour
{
    public int sunNum;
    public Text sunNumText;
    public static SunManager instance;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        sunNum = 50;
        sunNumText = GameObject.Find("阳光数量").GetComponent<Text>();
        sunNumText.text = sunNum.ToString();
    }

    private void Update()
    {
        sunNumText.text = sunNum.ToString();
    }
}
