/*
 * Accumulates frame time and loads LevelScreen once more than six seconds have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashScreen : MonoBehaviour
{

    public float currentTime;
    
    void Update()
    {
        currentTime += Time.deltaTime;
        if (currentTime > 6.0f )
        {
            SceneManager.LoadScene("LevelScreen");
        }
        
    }
}
