using UnityEngine;

public class InputWrapper
{
    static int simulatedFrame = -1;

    public Vector3 Gyro { get; private set; }

    // True in a frame with a key, button or touch. Setting it to true simulates one input for the
    // current and the next frame.
    public static bool anyInput
    {
        get
        {
            return Input.anyKeyDown || Input.touchCount > 0 || Input.GetMouseButtonDown(0)
                || (simulatedFrame >= 0 && Time.frameCount <= simulatedFrame + 1);
        }
        set
        {
            simulatedFrame = value ? Time.frameCount : -1;
        }
    }

    public static bool UISelect()
    {
        return Input.GetButtonDown("Submit");
    }

    public void Update()
    {
        Gyro = Input.gyro.enabled ? Input.gyro.rotationRate : Vector3.zero;
    }
}
