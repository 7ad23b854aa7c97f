/*
 * Inspector component holding an animation curve and a free-text note.
 */
using UnityEngine;

public class Curve : MonoBehaviour
{
	public AnimationCurve curve = null;
	public string comment = null;
}
