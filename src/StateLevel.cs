/*
 * Its public handler switches the shared StateMachine to LEVEL, which toggles each listed process.
 */
using UnityEngine;

public class StateLevel : Process
{
    void Start()
    {
      
    }

    
    void Update()
    {
        
    }
    
    public void OnClickGoLevel()
    {        
        StateMachine.Instance.SetState(StateMachine.STATE.LEVEL);
    }
}
