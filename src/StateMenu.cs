/*
 * Its public handler switches the shared StateMachine to MENU, which toggles each listed process.
 */
using UnityEngine;

public class StateMenu : Process
{
    void Start()
    {
        
    }

    
    void Update()
    {
         
    }
    public void OnClickGoMenu()
    {
        
        StateMachine.Instance.SetState(StateMachine.STATE.MENU);
    }
}
