/*
 * Switches a glow material to a launch color when the drag race's player controller fires
 * onLaunch. It subscribes once the race reports it is initialised, and restores the original color
 * on destroy.
 */
using UnityEngine;
using UnityEngine.Events;

public class SaltLakeSemaphore : MonoBehaviour
{
    [SerializeField] private Material glowMat;
    [SerializeField] private Color launchColor;

    private Color origColor;
    
    // Use this for initialization
    void Start()
    {
        // Changes go to the referenced material itself, so its color is stored for OnDestroy.
        origColor = glowMat.color;
        var race = FindObjectOfType<DragRace>();
        race.OnInited += () =>
        {
            var rc = race.GetComponent<DragPlayerController>();
            rc.onLaunch += OnLaunch;
        };
    }

    private void OnLaunch()
    {
        glowMat.color = launchColor;
    }

    void OnDestroy()
    {
        glowMat.color = origColor;
    }
}
