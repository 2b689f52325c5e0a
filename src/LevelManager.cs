/*
 * Holds the level's shared scene references, which RingBehaviour reads for aiming: the camera, the
 * ground collider and the BorneMin/BorneMax bounds. Each frame it recomputes the remaining
 * launches from the ring's LaunchCount and shows them in Score. ResultScreen reads that value to
 * decide defeat.
 */
using UnityEngine;
using TMPro;
public class LevelManager : MonoBehaviour
{
    [Header("LevelElements")]
    public Camera MainCamera;
    public Collider GroundCollider;
    public GameObject BorneMax;
    public GameObject BorneMin;

    [Header("Scripts")]
    private RingBehaviour RingBehaviourClass;
    public GameObject RingBehaviourGO;

    

    public TextMeshProUGUI Score;
    public int LaunchMaxAmount;
    public int LaunchActualAmount;

    void Awake()
    {
        // Runs in Awake, so the 1080 by 1920 full-screen resolution is set before any Start.
        Screen.SetResolution(1080, 1920,true);
    }
    void Start()
    {
        RingBehaviourClass = RingBehaviourGO.GetComponent<RingBehaviour>();
        // Holds until the first Update overwrites it from the ring's launch count.
        LaunchActualAmount = 1;
    }

    
    void Update()
    {

        
        // For example, with LaunchMaxAmount 3 and LaunchCount 1 the display shows 2.
        LaunchActualAmount = LaunchMaxAmount - RingBehaviourClass.LaunchCount;
        Score.text = LaunchActualAmount.ToString();
    }


    


}
