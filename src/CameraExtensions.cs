using UnityEngine;

public static class CameraExtensions
{
    // The matrix is used as given; no screen orientation turn is added to it.
    public static void SetProjectionMatrixWithoutOrientation(this Camera camera, Matrix4x4 matrix)
    {
        camera.projectionMatrix = matrix;
    }
}
