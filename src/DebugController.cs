/*
 * Lets the keyboard drive the on-screen controls by sending synthetic UI events to their buttons.
 * W, S, A and D press the accelerate, brake, left and right buttons on key down and release them
 * on key up. Q sends a single submit to the start-engine button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DebugController : MonoBehaviour
{
    public Button StartEngineButton;
    public Button accelButton;
    public Button brakeButton;
    public Button rightButton;
    public Button leftButton;

    // Update is called once per frame
    void Update()
    {
        // One event object per frame is shared by every dispatch below, and its fields stay at
        // their defaults.
        PointerEventData pointer = new PointerEventData(EventSystem.current);

        if (Input.GetKeyDown(KeyCode.W))
        {
            // Enter is sent before down, as a real pointer would hover before pressing; no exit is
            // ever sent.
            ExecuteEvents.Execute(accelButton.gameObject, pointer, ExecuteEvents.pointerEnterHandler);
            ExecuteEvents.Execute(accelButton.gameObject, pointer, ExecuteEvents.pointerDownHandler);
        }
        // Press and release are split across key down and key up, so holding W keeps the button
        // held for the whole time.
        if (Input.GetKeyUp(KeyCode.W))
        {
            ExecuteEvents.Execute(accelButton.gameObject, pointer, ExecuteEvents.pointerUpHandler);
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            ExecuteEvents.Execute(brakeButton.gameObject, pointer, ExecuteEvents.pointerEnterHandler);
            ExecuteEvents.Execute(brakeButton.gameObject, pointer, ExecuteEvents.pointerDownHandler);
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            ExecuteEvents.Execute(brakeButton.gameObject, pointer, ExecuteEvents.pointerUpHandler);
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            ExecuteEvents.Execute(leftButton.gameObject, pointer, ExecuteEvents.pointerEnterHandler);
            ExecuteEvents.Execute(leftButton.gameObject, pointer, ExecuteEvents.pointerDownHandler);
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            ExecuteEvents.Execute(leftButton.gameObject, pointer, ExecuteEvents.pointerUpHandler);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            ExecuteEvents.Execute(rightButton.gameObject, pointer, ExecuteEvents.pointerEnterHandler);
            ExecuteEvents.Execute(rightButton.gameObject, pointer, ExecuteEvents.pointerDownHandler);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            ExecuteEvents.Execute(rightButton.gameObject, pointer, ExecuteEvents.pointerUpHandler);
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Submit acts as one click, so Q triggers the button once and has no held state.
            ExecuteEvents.Execute(StartEngineButton.gameObject, pointer, ExecuteEvents.submitHandler);
        }
    }
}
