// Stand-in for UnityEngine's CanvasRenderer: keeps the mesh, colour and alpha a Graphic hands it (the engine can't be had here).
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private float alpha = 1f;
        private Color color = Color.white;
        private Mesh mesh;

        public void SetMesh(Mesh mesh) { this.mesh = mesh; }

        public Mesh GetMesh() { return mesh; }

        public void SetAlpha(float alpha) { this.alpha = alpha; }

        public float GetAlpha() { return alpha; }

        public void SetColor(Color color) { this.color = color; }

        public Color GetColor() { return color; }
    }
}
