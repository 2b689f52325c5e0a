/*
 * Holds a camera, ground collider and BorneMin/BorneMax transforms for play. Its public handler
 * switches the shared StateMachine to PLAY.
 */
using UnityEngine;

public class StatePlay : Process
{
    public Camera Camera3D;
    public Collider GroundCollider;
    public Transform BorneMin;
    public Transform BorneMax;


    void Start()
    {

        
    }

    
    void Update()
    {
        
    }
    
    public void OnClickGoPLay()
    { 
        StateMachine.Instance.SetState(StateMachine.STATE.PLAY);
    }

    
}
