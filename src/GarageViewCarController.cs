/*
 * Each frame, a one-finger touch or a held left mouse button sets the angular speed from that
 * frame's drag. With no input, the speed decays toward zero. The podium then turns about its Y
 * axis by speed times frame time.
 */
using UnityEngine;

// Turns the garage podium by a horizontal drag; the turn keeps going and slows down after release.
public class GarageViewCarController : MonoBehaviour
{
    public Transform podium;

    [SerializeField]
    private float degreesPerPixel = 0.3f;

    [SerializeField]
    private float degreesPerMouseAxis = 5f;

    [SerializeField]
    private float inertiaDamping = 3f;

    /// <summary>
    /// Degrees per second, kept between frames to carry the inertia.
    /// </summary>
    private float angularSpeed;

    public void SetInitial()
    {
        angularSpeed = 0f;
        podium.localRotation = Quaternion.identity;
    }

    private void OnDisable()
    {
        angularSpeed = 0f;
    }

    private void Update()
    {
        // A zero frame time would divide by zero below.
        if (podium == null || Time.deltaTime <= 0f)
        {
            return;
        }

        float? dragAngle = null;
        if (Input.touchCount == 1)
        {
            var touch = Input.touches[0];
            // A touch that is resting holds the podium still instead of letting it coast.
            dragAngle = touch.phase == TouchPhase.Moved ? -touch.deltaPosition.x * degreesPerPixel : 0f;
        }
        else if (Input.GetMouseButton(0))
        {
            dragAngle = -Input.GetAxis("Mouse X") * degreesPerMouseAxis;
        }

        if (dragAngle.HasValue)
        {
            // Converted to a per-second speed, so this frame's turn equals the drag angle.
            angularSpeed = dragAngle.Value / Time.deltaTime;
        }
        else
        {
            // Eases toward zero, e.g. damping 3 at 1/60 s removes 5% of the speed each frame.
            angularSpeed = Mathf.Lerp(angularSpeed, 0f, Mathf.Clamp01(inertiaDamping * Time.deltaTime));
        }

        if (angularSpeed != 0f)
        {
            podium.Rotate(new Vector3(0f, angularSpeed * Time.deltaTime, 0f));
        }
    }
}
