/*
 * Its public handler switches the shared StateMachine to CREDITS, which activates only the
 * processes for that state.
 */
using UnityEngine;

public class StateCredits : Process
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    public void OnClickGoCredits()
    {
        StateMachine.Instance.SetState(StateMachine.STATE.CREDITS);
    }
}
