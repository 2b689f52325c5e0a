/*
 * Loads a level scene by name from public methods, like GameManager. Each call also sets the
 * Animator's GoLevel flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class NewBehaviourScript : MonoBehaviour
{
    public Animator animator;
    public void GoLevel1()
    {
        SceneManager.LoadScene("Level1");
        // LoadScene completes on the next frame, so this still reaches the current scene's
        // animator.
        animator.SetBool("GoLevel", true);


    }

    public void GoLevel2()
    {
        SceneManager.LoadScene("Level2");
        animator.SetBool("GoLevel", true);

    }

    public void GoLevel3()
    {
        SceneManager.LoadScene("Level3");
        animator.SetBool("GoLevel", true);
    }

    public void GoLevel4()
    {
        SceneManager.LoadScene("Level4");
        animator.SetBool("GoLevel", true);
    }
}
