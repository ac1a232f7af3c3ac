/*
 * Button handlers for moving between scenes and changing game speed. Each scene-loading method
 * empties the PoolManager pool before loading. The menu-return methods also set Time.timeScale
 * back to 1, because the pause and speed buttons change it and it stays changed across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject pauseMenu;
    public void PlayGame()
    {
        PoolManager.Instance.Clear();//清空对象池
        // Loads the scene after the current one in build order, so index 2 loads index 3. A scene
        // must exist at that index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void BackMainMenu()
    {
        PoolManager.Instance.Clear();//清空对象池
        // Build index 0 is loaded here.
        SceneManager.LoadScene(0);
        Time.timeScale = 1;
    }
    public void BackASMenu()
    {
        PoolManager.Instance.Clear();//清空对象池
        SceneManager.LoadScene("ASLevel");
        Time.timeScale = 1;
    }
    public void BackPVZMenu()
    {
        PoolManager.Instance.Clear();//清空对象池
        SceneManager.LoadScene("PVZLevel");
        Time.timeScale = 1;
    }
    public void PauseGame()
    {
        pauseMenu.SetActive(true);
        // A time scale of 0 stops time-driven updates until ResumeGame sets it back to 1.
        Time.timeScale = 0;
    }
    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }
    public void RestartGame()
    {
        PoolManager.Instance.Clear();//清空对象池
        // Reloads the current scene by its name.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void GameX0()
    {
        // These set speed multipliers. GameX0 freezes the game without showing pauseMenu.
        Time.timeScale = 0;
    }
    public void GameX05()
    {
        Time.timeScale = 0.5f;
    }
    public void GameX1()
    {
        Time.timeScale = 1;
    }
    public void GameX2()
    {
        Time.timeScale = 2;
    }
}
