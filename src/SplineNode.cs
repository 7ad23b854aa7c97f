/*
 * Draws a sphere gizmo at the object's position, using the serialized radius and color, also in
 * edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SplineNode : MonoBehaviour
{
    [SerializeField]
    float gizmoRadius;

    [SerializeField]
    Color gizmoColor;

    void OnDrawGizmos()
    {
        Gizmos.color = gizmoColor;
        Gizmos.DrawSphere(transform.position, gizmoRadius);
    }
}
