/*
 * Keeps the current state and a list of processes, showing only the processes for that state.
 * Awake publishes the object through the static Instance field, which the state scripts call.
 * Start then enters INIT.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateMachine : MonoBehaviour
{
    public enum STATE
    {
        INIT,
        SETTINGS,
        COLLECTION,
        CREDITS,
        MENU,
        LEVEL,
        PLAY,
        VICTORY,
        FAIL,
        COUNT,
        INVALID,
    };

    STATE currentState = STATE.INIT;
    public List<Process> ProcessList;
    
    public static StateMachine Instance;
    
    public void SetState(STATE newState)
    {
        currentState = newState;
        foreach (var Process in ProcessList)
        {
            // Each process's object is active only when its State equals the new state; all others
            // are deactivated.
            Process.gameObject.SetActive(Process.State == currentState);
        }
    }
    

    void Awake()
    {
        Instance = this;
    }

    
    void Start()
    {
        SetState(STATE.INIT);
    }

    
    void Update()
    {
        
    }
}
