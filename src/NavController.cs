/*
 * Attaches a LineRenderer on Awake, hidden with no points and given a tiled material loaded from
 * Resources as PathNodeMat. PathUpdate then replaces all of its points with the given array and
 * shows the line.
 */
using UnityEngine;

public class NavController : MonoBehaviour
{
    private LineRenderer lineRenderer;

    private void Awake()
    {
        AddLineRenderer();
    }

    public void PathUpdate(Vector3[] points)
    {
        DrawLine(points);
    }

    private void AddLineRenderer()
    {
        lineRenderer = gameObject.AddComponent<LineRenderer>();
        lineRenderer.textureMode = LineTextureMode.Tile;
        lineRenderer.material = Resources.Load<Material>("PathNodeMat");
        lineRenderer.positionCount = 0;
        lineRenderer.enabled = false;
    }

    private void DrawLine(Vector3[] points)
    {
        // positionCount is set first because SetPositions only fills as many entries as that count
        // allows.
        lineRenderer.positionCount = points.Length;
        lineRenderer.SetPositions(points);
        lineRenderer.enabled = true;
    }
}
