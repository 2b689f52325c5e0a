/*
 * Its public handler switches the shared StateMachine to SETTINGS.
 */
using UnityEngine;

public class StateSettings : Process
{
    void Start()
    {

    }


    void Update()
    {

    }
    public void OnClickGoSettings()
    {

        StateMachine.Instance.SetState(StateMachine.STATE.SETTINGS);
    }
}
