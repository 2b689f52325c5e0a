/*
 * Switches the attached Canvas to camera-space rendering each time this component is enabled.
 */
using UnityEngine;

public class Process : MonoBehaviour 
{
    public StateMachine.STATE State;
    void OnEnable() 
    {
        GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
    }

    void Update(){}
}
