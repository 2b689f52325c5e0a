/*
 * Loads scenes by name from public methods, one per level plus the level selection screen; each
 * call replaces the current scene, so every named scene must be in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public void GoLevel1()
    {
        SceneManager.LoadScene("Level1");
       
        
    }

    public void GoLevel2()
    {
        SceneManager.LoadScene("Level2");
       
    
    }

    public void GoLevel3()
    {
        SceneManager.LoadScene("Level3");
      
    }

    public void GoLevel4()
    {
        SceneManager.LoadScene("Level4");
      
    }

    public void GoLevelMenu()
    {
        SceneManager.LoadScene("LevelScreen");
      
    }
}
