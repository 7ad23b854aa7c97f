// Stand-in for the car physics library's WheelAccessor component (the library can't be had here).
using UnityEngine;

namespace CarX
{
    public class WheelAccessor : MonoBehaviour
    {
    }
}
