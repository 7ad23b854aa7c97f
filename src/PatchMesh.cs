/*
 * Writes one quad into arrays shared by many patches. The patch at a given index owns vertices
 * index*4 to index*4+3 and triangle entries index*6 to index*6+5, so index 2 uses vertices 8 to 11
 * and entries 12 to 17.
 */
using UnityEngine;

public class PatchMesh
{
    /// <summary>
    /// The constructor and Update hard-code 4 and 6, so these counts, which size the shared arrays,
    /// must stay equal to those values.
    /// </summary>
    public static int vertexCount = 4;
    public static int trianglesCount = 6;

    protected int index;

    protected Vector3[] vertices;
    protected Color32[] colors;

    public PatchMesh(int index, Vector3[] vertices, Color32[] colors, int[] triangles, Vector2[] uv) : this(index, vertices, colors,
        triangles, uv, new Vector2(0f, 1f))
    { }

    public PatchMesh(int index, Vector3[] vertices, Color32[] colors, int[] triangles, Vector2[] uv,
        Vector2 uvx)
    {
        this.index = index;
        this.vertices = vertices;
        this.colors = colors;

        // U runs from uvx.x at the start edge to uvx.y at the end edge, and V is 0 on the right
        // and 1 on the left.
        uv[index * 4] = new Vector2(uvx.x, 0f);
        uv[index * 4 + 1] = new Vector2(uvx.x, 1f);
        uv[index * 4 + 2] = new Vector2(uvx.y, 0f);
        uv[index * 4 + 3] = new Vector2(uvx.y, 1f);

        // The quad is two triangles, (2,1,0) and (1,2,3), sharing the 1–2 diagonal.
        triangles[index * 6] = (index * 4 + 2);
        triangles[index * 6 + 1] = (index * 4 + 1);
        triangles[index * 6 + 2] = (index * 4);
        triangles[index * 6 + 3] = (index * 4 + 1);
        triangles[index * 6 + 4] = (index * 4 + 2);
        triangles[index * 6 + 5] = (index * 4 + 3);
    }

    protected void Update(Vector3 startRight, Vector3 startLeft, Vector3 endRight, Vector3 endLeft, Color32 color)
    {
        vertices[index * 4] = startRight;
        vertices[index * 4 + 1] = startLeft;
        vertices[index * 4 + 2] = endRight;
        vertices[index * 4 + 3] = endLeft;

        // A single color is written to all four corners.
        colors[index * 4] = color;
        colors[index * 4 + 1] = color;
        colors[index * 4 + 2] = color;
        colors[index * 4 + 3] = color;
    }
}
