/*
 * An empty component that adds no behaviour and only marks the object it sits on.
 */
using UnityEngine;

public class ProjectionPlane : MonoBehaviour
{
}
