using UnityEngine;

/// <summary>
/// The popup that shows how a real-time bet round ended, on the search screen's bet result
/// popup; the screen shows and hides it.
/// </summary>
public class BetResultController : MonoBehaviour
{
}
