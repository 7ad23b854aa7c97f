using UnityEngine;

// Gamepad state read through the engine's input axes, named as the keyboard ones are ("KeyboardGas").
public static class GamepadInput
{
    public enum Button
    {
        A,
        LeftStick,
        RightStick,
    }

    // The engine reports no joystick here.
    public static bool IsPresent()
    {
        return false;
    }

    public static bool GetUp(Button button)
    {
        return Input.GetButtonUp("Gamepad" + button);
    }

    // Left stick or d-pad, for moving between selectables.
    public static Vector2 UINavigation()
    {
        return new Vector2(Input.GetAxisRaw("GamepadHorizontal"), Input.GetAxisRaw("GamepadVertical"));
    }

    // Right stick, for dragging sliders and scroll views.
    public static Vector2 GetDrag2()
    {
        return new Vector2(Input.GetAxis("GamepadDragX"), Input.GetAxis("GamepadDragY"));
    }

    public static float GetAcceleration()
    {
        return Input.GetAxis("GamepadGas");
    }

    public static float GetBrake()
    {
        return Input.GetAxis("GamepadBrake");
    }

    public static float GetHandbrake()
    {
        return Input.GetAxis("GamepadHandbrake");
    }

    public static float GetSteer()
    {
        return Input.GetAxis("GamepadSteer");
    }

    // The hint sprite of a button in the UI atlas.
    public static string GetSpriteName(Button button)
    {
        return "Gamepad" + button;
    }
}
