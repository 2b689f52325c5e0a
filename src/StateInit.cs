/*
 * Its public handler returns the shared StateMachine to INIT.
 */
using UnityEngine;

public class StateInit : Process
{
    void Start()
    {
        
    }



   public void OnClickGoInit()
    {        
        StateMachine.Instance.SetState(StateMachine.STATE.INIT);
    }
}
