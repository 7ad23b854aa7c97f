/*
 * Puts a marker line at the current over-rev limit on a graph's rpm axis by shifting it vertically
 * by its local offset to the target point, and prints the limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuningGraphsRpmLine : MonoBehaviour
{
    [SerializeField]
    private Text currentRpmTxt;

    [SerializeField]
    private RectTransform rmpLine;

    public void UpdateRpmLine(Graph graph, int currentOverRev)
    {
        // 7000 rpm on 8 units of 1000 gives 0.875; Vector2.Lerp clamps it to 0..1.
        var overRevPercent = (float) currentOverRev/((float) graph.UnitsCount*graph.yUnitVal);
        var origin = graph.Origin.position;
        var maxSpeed = graph.MaxY.position;
        var speed = Vector2.Lerp(origin, maxSpeed, overRevPercent);
        var localPosOnLine = rmpLine.InverseTransformPoint(speed);
        var localDelta = localPosOnLine.y;
        var lineCoordinate = rmpLine.anchoredPosition;
        lineCoordinate.y = lineCoordinate.y + localDelta;
        rmpLine.anchoredPosition = lineCoordinate;

        currentRpmTxt.text = currentOverRev.ToString();
    }
}
