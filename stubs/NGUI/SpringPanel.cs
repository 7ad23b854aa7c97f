// Stand-in for NGUI's SpringPanel (NGUI can't be had here); src only switches it off.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}
