// Stand-in for the ProFlares plugin's ProFlareBatch (the plugin can't be had here); flares are not drawn.
using UnityEngine;

public class ProFlareBatch : MonoBehaviour
{
    [SerializeField]
    private Camera gameCamera;

    public void SwitchCamera(Camera newCamera)
    {
        gameCamera = newCamera;
    }

    public void UpdateFlares()
    {
    }
}
