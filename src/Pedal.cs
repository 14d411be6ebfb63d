/*
 * Stores a pressed flag and raises StateChange with the new state whenever OnPress runs.
 */
using System;
using UnityEngine;


public class Pedal : MonoBehaviour
{
    public bool IsPressed;

    public event Action<bool> StateChange;

    private void OnPress(bool pressed)
    {
        IsPressed = pressed;

        if (StateChange != null)
        {
            StateChange(pressed);
        }

    }
}
