/*
 * Subclass of ObjectSnap with no members of its own.
 */
using UnityEngine;

public class ObjectArray : ObjectSnap
{

}
