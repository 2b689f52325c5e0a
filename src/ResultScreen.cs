/*
 * Decides the level's outcome each frame and reports it through the Animator bools IsDefeat and
 * IsWinning. Defeat comes when LevelManager's remaining launches reach zero and the ring has
 * reset. Victory comes when every piece in PlayablesList shares the material the first piece had
 * in Start. A win also makes the canvas group interactable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ResultScreen : MonoBehaviour
{
    public bool SimilarMaterials;
    public List<GameObject> PlayablesList = new List<GameObject>();
    Material firstMaterial;
    public CanvasGroup canvasGroup;

    Animator UIanimator;
    public LevelManager gameManager;
    public GameObject gameManagerGO;

    public GameObject LaunchRing;
    RingBehaviour RingBehaviourClass;

    
    void Start()
    {
        // Captured once and never refreshed, and it needs at least one piece in the list. If the
        // first piece later changes colour, the others must still match its starting material.
        firstMaterial = PlayablesList[0].GetComponent<Renderer>().sharedMaterial;
        UIanimator = GetComponent<Animator>();
        gameManager = gameManagerGO.GetComponent<LevelManager>();
        RingBehaviourClass = LaunchRing.GetComponent<RingBehaviour>();
        
    }

    
    void Update()
    {
        // Defeat waits for isReset, so the last launch settles before the loss shows, and never
        // follows a win.
        if(gameManager.LaunchActualAmount <= 0 && RingBehaviourClass.isReset == true && UIanimator.GetBool("IsWinning") == false)
        {
            UIanimator.SetBool("IsDefeat", true);
        }

        
        // With zero or one piece the level counts as uniform.
        if(PlayablesList.Count <= 1)
        {
            SimilarMaterials = true;
        }

        else
        {
            
            // Any mismatch ends the scan as false. For example, with first material white and
            // pieces white, black, white: i=0 sets true, then i=1 sets false and breaks.
            for (int i = 0; i < PlayablesList.Count; i++ )
            {
                if(PlayablesList[i].GetComponent<Renderer>().sharedMaterial != firstMaterial)
                {
                    SimilarMaterials = false;
                    break;
                }

                else
                {
                    SimilarMaterials = true;
                }
            }
        }

        if(SimilarMaterials == true)
        {
           canvasGroup.interactable = true;
            // Nothing here clears IsWinning, so once set it also blocks the defeat branch for the
            // rest of the level.
            UIanimator.SetBool("IsWinning", true);
        }
        
    }


}
