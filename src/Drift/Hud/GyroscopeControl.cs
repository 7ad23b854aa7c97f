using UnityEngine;

namespace Drift.Hud
{
    /// <summary>
    /// Tilt steering: tilting the device by maxTiltAngle degrees to a side gives full lock.
    /// </summary>
    public class GyroscopeControl : MonoBehaviour
    {
        [SerializeField] private float maxTiltAngle = 30f;

        public float Steering
        {
            get
            {
                // Gravity leans toward the lowered side, so a device tilted to the left gives a
                // negative x and steers left (positive).
                Vector3 gravity = Input.gyro.gravity;
                float angle = Mathf.Atan2(gravity.x, -gravity.y) * Mathf.Rad2Deg;
                return Mathf.Clamp(-angle / maxTiltAngle, -1f, 1f);
            }
        }

        private void OnEnable()
        {
            Input.gyro.enabled = true;
        }

        private void OnDisable()
        {
            Input.gyro.enabled = false;
        }
    }
}
