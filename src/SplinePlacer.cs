/*
 * Component with no members; it is marked to run in edit mode but does nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SplinePlacer : MonoBehaviour
{
}
