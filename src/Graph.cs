/*
 * Builds a line chart inside a Unity UI: tick cells, tick labels, grid cells and line segments,
 * all scaled to the distance from the origin marker to the maxX and maxY markers.
 * GenerateAxisMarkup runs once. It sizes the two axis layout groups, clones one tick cell per
 * unit, collects their labels, then builds the grid. UpdateUnitValues must follow, because it
 * fills the label lists with multiples of the per-tick values and stores those values. DrawLines
 * reads the stored values to map data points onto the chart, and it places, stretches and rotates
 * pooled Image clones as segments.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Graph : MonoBehaviour {
  [Inject] private UIAssetManager assetManager;
    /// <summary>
    /// Segment endpoints in data units, the same units as the axis labels; DrawLines divides them
    /// by UnitsCount times the per-tick value to place them on the chart.
    /// </summary>
    public struct Line
    {
        public Vector2 Start;
        public Vector2 End;

        public Line(Vector2 start, Vector2 end)
        {
            this.Start = start;
            this.End = end;
        }
    }

    [SerializeField]
    private RectTransform origin;

    [SerializeField]
    private RectTransform maxX;

    [SerializeField]
    private RectTransform maxY;

    [SerializeField]
    private GridLayoutGroup yAxis;
    [SerializeField]
    private RectTransform yAxisUnitPrefab;
    /// <summary>
    /// Set by the first GenerateAxisMarkup call, so the axis and grid cells are built only once for
    /// each Graph.
    /// </summary>
    public bool MarkupGenerated { get; private set; }
    public int UnitsCount { get; private set; }
    /// <summary>
    /// Data value for each tick, stored by UpdateUnitValues. DrawLines divides by UnitsCount times
    /// these values, so they need to be nonzero before drawing.
    /// </summary>
    public int yUnitVal { get; private set; }
    public int xUnitVal { get; private set; }

    [SerializeField]
    private GridLayoutGroup xAxis;
    [SerializeField]
    private RectTransform xAxisUnitPrefab;

    [SerializeField]
    private GridLayoutGroup gridHorizontal;
    [SerializeField]
    private GridLayoutGroup gridVertical;

    [SerializeField]
    private Image linePrefab;

    /// <summary>
    /// Tick labels filled by GenerateAxisMarkup and rewritten by UpdateUnitValues; they stay null
    /// until the markup exists.
    /// </summary>
    private List<Text> verticalUnits;
    private List<Text> horizontalUnits;
    /// <summary>
    /// Line images reused by DrawLines as long as the number of lines stays the same.
    /// </summary>
    private List<Image> images;

    public RectTransform Origin { get { return origin; } }
    public RectTransform MaxX { get { return maxX; } }
    public RectTransform MaxY { get { return maxY; } }
    public GridLayoutGroup Yaxis { get { return yAxis; } }

    public void GenerateAxisMarkup(int unitsNum, bool extraMarkupY = false, bool extraMarkupX = false)
    {
        // Later calls return here with their arguments ignored, including a different unitsNum.
        if (MarkupGenerated)
        {
            return;
        }

    // Injection has to happen before the loops below, because assetManager is an injected field.
    DependencyInjector.Inject(this);

        MarkupGenerated = true;
        UnitsCount = unitsNum;

        // The axis spans the marker distance split into equal cells: with maxY at 450, the origin
        // at 50 and 8 units, each cell is 400 / 8 = 50 high.
        float maxheighy = this.maxY.anchoredPosition.y - this.origin.anchoredPosition.y;

        Vector2 prefsize = this.yAxis.cellSize;
        prefsize.y = maxheighy / unitsNum;

        this.yAxis.cellSize = prefsize;

        RectTransform parent = this.yAxis.GetComponent<RectTransform>();
        var parentsize = parent.sizeDelta;
        parentsize.y = maxheighy;

        parent.sizeDelta = parentsize;

        // The template is hidden because a layout group skips inactive children, so it takes no
        // cell.
        this.yAxisUnitPrefab.gameObject.SetActive(false);

        this.verticalUnits = new List<Text>();

        for (int i = 0; i < unitsNum; i++)
        {
            RectTransform newone = this.assetManager.InstantiatePrefab<RectTransform>(this.yAxisUnitPrefab, parent, null, true);
            Text label = newone.GetComponentInChildren<Text>();
            this.verticalUnits.Add(label);
            // Past 10 units, labels at odd indices are hidden so that only every other tick is
            // labelled; with 12 units, indices 1, 3, …, 11 go blank.
            if (unitsNum > 10)
            {
                if ((i%2)==1)
                {
                    label.gameObject.SetActive(false);
                }
            }
        }

        // The extra Y cell is added after the unit cells and has its children removed, giving one
        // more unlabelled tick at the end of the layout.
        if (extraMarkupY)
        {
            RectTransform newone = this.assetManager.InstantiatePrefab<RectTransform>(this.yAxisUnitPrefab, parent, null, true);
            newone.DestroyChildren();
        }

        float maxwidth = this.maxX.anchoredPosition.x - this.origin.anchoredPosition.x;
        Vector2 axisprefsize = this.xAxis.cellSize;
        axisprefsize.x = maxwidth / unitsNum;

        this.xAxis.cellSize = axisprefsize;

        RectTransform xaxis = this.xAxis.GetComponent<RectTransform>();
        var xaxissize = xaxis.sizeDelta;
        xaxissize.y = maxwidth;

        xaxis.sizeDelta = xaxissize;

        this.xAxisUnitPrefab.gameObject.SetActive(false);

        // Unlike the Y axis, the extra X cell is created before the unit cells, so it comes first
        // in the layout order.
        if (extraMarkupX)
        {
            RectTransform newone = this.assetManager.InstantiatePrefab<RectTransform>(this.xAxisUnitPrefab, xaxis, null, true);
            newone.DestroyChildren();
        }

        this.horizontalUnits = new List<Text>(unitsNum);

        for (int i = 0; i < unitsNum; i++)
        {
            RectTransform newone = this.assetManager.InstantiatePrefab<RectTransform>(this.xAxisUnitPrefab, xaxis, null, true);
            Text label = newone.GetComponentInChildren<Text>();
            // Inserting at the front reverses the list against creation order. The last cell
            // created gets index 0 and the label xUnitVal × 1, and the first cell created gets
            // xUnitVal × unitsNum.
            this.horizontalUnits.Insert(0, label);
            if (unitsNum > 10)
            {
                if ((i % 2) == 1)
                {
                    label.gameObject.SetActive(false);
                }
            }
        }

        GenerateGridMarkup();
    }

    public List<Image> GenerateLineImages(int count)
    {
        // The old clones are destroyed right away so that they never sit alongside the new set
        // under the same parent.
        if(this.images!=null)
        {
            foreach(Image img in this.images)
            {
                DestroyImmediate(img.gameObject);
            }
        }

        this.images = new List<Image>(count);

        this.linePrefab.gameObject.SetActive(false);

        for (int i = 0; i<count; i++)
        {
            Image newone = this.assetManager.InstantiatePrefab<Image>(this.linePrefab, this.linePrefab.transform.parent);

            // Names each clone by its index, so a clone named "Line(Clone)" becomes "Line-3" for i
            // = 3.
            newone.name = newone.name.Replace("(Clone)", "-" + i);

            this.images.Add(newone);
        }
        return this.images;
    }

    private void GenerateGridMarkup()
    {
        float maxheighy = this.maxY.anchoredPosition.y - this.origin.anchoredPosition.y;
        float maxwidth = this.maxX.anchoredPosition.x - this.origin.anchoredPosition.x;

        // Both grids wrap after UnitsCount cells, one cell per unit.
        this.gridVertical.constraintCount = UnitsCount;
        this.gridHorizontal.constraintCount = UnitsCount;

        Vector2 sizeVertical = Vector2.zero;
        sizeVertical.x = maxwidth;
        // gridVertical holds full-width horizontal stripes, one unit high: a 600 × 400 area with 8
        // units gives cells of 600 × 50.
        sizeVertical.y = maxheighy / UnitsCount;
        this.gridVertical.cellSize = sizeVertical;

        Vector2 sizeHorizontal = Vector2.zero;
        // gridHorizontal holds full-height vertical stripes, one unit wide: the same area gives
        // cells of 75 × 400.
        sizeHorizontal.x = maxwidth/UnitsCount;
        sizeHorizontal.y = maxheighy;
        this.gridHorizontal.cellSize = sizeHorizontal;

        // The first child of each grid is the template. It is hidden so it takes no cell, then
        // cloned UnitsCount times under the same parent.
        Transform firstHorizonal = this.gridHorizontal.transform.GetChild(0);
        firstHorizonal.gameObject.SetActive(false);
        for(int i = 0; i< UnitsCount; i++)
        {
            this.assetManager.InstantiatePrefab<Transform>(firstHorizonal, firstHorizonal.parent);
        }

        Transform firstVertical = this.gridVertical.transform.GetChild(0);
        firstVertical.gameObject.SetActive(false);
        for (int i = 0; i < UnitsCount; i++)
        {
            this.assetManager.InstantiatePrefab<Transform>(firstVertical, firstVertical.parent);
        }

    }

    /// <summary>
    /// Requires GenerateAxisMarkup first, since that call creates the label lists. Label i reads
    /// value × (i + 1), so xUnitVal 5 gives 5, 10, 15 and so on.
    /// </summary>
    public void UpdateUnitValues(int xUnitVal, int yUnitVal)
    {
        this.xUnitVal = xUnitVal;
        this.yUnitVal = yUnitVal;

        for(int i = 0; i < this.horizontalUnits.Count; i++)
        {
            this.horizontalUnits[i].text = System.Convert.ToInt32(xUnitVal * (i+1)).ToString();
        }

        for (int i = 0; i < this.verticalUnits.Count; i++)
        {
            this.verticalUnits[i].text = System.Convert.ToInt32(yUnitVal * (i + 1)).ToString();
        }
    }

    public List<Image> DrawLines(Graph.Line[] lines)
    {
        // The result is the new list only when the images were regenerated; otherwise it is null,
        // even though the existing images are repositioned.
        List<Image> falseNewLines = null;
        // Regenerate the line images if their count doesn't match
        if (this.images == null || this.images.Count != lines.Length)
        {
            falseNewLines = this.GenerateLineImages(lines.Length);
        }

        Vector3 originv3 = origin.position;
        Vector3 maxYv3 = maxY.position;
        Vector3 maxXv3 = maxX.position;

        // The chart's far corner in world space, which data coordinates are interpolated toward.
        Vector3 endpoint = new Vector3(maxXv3.x, maxYv3.y, originv3.z);

        for (int i = 0; i<lines.Length; i++)
        {
            if(i == this.images.Count)
            {
                // No more free lines available
                break;
            }
            Image img = this.images[i];
            RectTransform rt = img.rectTransform;
            // The rotation is reset so that the local-space points below are measured in an
            // unrotated frame.
            rt.rotation = Quaternion.identity;
            
            Vector2 unit = Vector2.one;
            // One over the full axis range: with UnitsCount 10 and xUnitVal 5, a data x of 25
            // scales to 0.5, halfway from the origin to maxX.
            unit.x /= (this.UnitsCount * this.xUnitVal);
            unit.y /= (this.UnitsCount * this.yUnitVal);

            Vector2 start = Vector2.Scale(lines[i].Start, unit);
            Vector2 end = Vector2.Scale(lines[i].End, unit);

            Vector3 startPoint = Vector3.zero;
            // Mathf.Lerp clamps t to 0..1, so points outside the axis range are pinned to the
            // chart edges.
            startPoint.x = Mathf.Lerp(originv3.x, endpoint.x, start.x);
            startPoint.y = Mathf.Lerp(originv3.y, endpoint.y, start.y);
            startPoint.z = originv3.z;


            Vector3 endPoint = Vector3.zero;
            endPoint.x = Mathf.Lerp(originv3.x, endpoint.x, end.x);
            endPoint.y = Mathf.Lerp(originv3.y, endpoint.y, end.y);
            endPoint.z = originv3.z;

            // Both endpoints are converted into the image's own local space, so that the offset
            // and length below are in its units.
            Vector3 startlocalOfL = rt.InverseTransformPoint(startPoint);
            Vector3 endlocalOfL = rt.InverseTransformPoint(endPoint);

            Vector3 offsetDir = startlocalOfL;
            var endretpos = rt.anchoredPosition;
            // The image is shifted by the start point's local offset, so its pivot moves to the
            // segment start.
            endretpos += new Vector2(offsetDir.x, offsetDir.y);

            rt.anchoredPosition = endretpos;

            // Length of the segment in local units. Segments shorter than 1 are hidden and
            // skipped. A length of exactly 1 is hidden as well, but it is still sized and rotated.
            float height = (endlocalOfL - startlocalOfL).magnitude;
            this.images[i].gameObject.SetActive( height > 1);
            
            if (height < 1) continue;

            Vector2 lengthSize = rt.sizeDelta;
            lengthSize.y = height;
            rt.sizeDelta = lengthSize;


            Vector3 localOfLocal = endlocalOfL - startlocalOfL;
            // A vertical segment has x equal to 0, so the slope is infinite and Atan returns ±90°.
            float slope = localOfLocal.y / localOfLocal.x;
            float lineRad = Mathf.Atan(slope);
            float linedeg = lineRad * Mathf.Rad2Deg;
            // The -90 turns the image's vertical size axis along the segment: a flat line (slope
            // 0) gets -90° and a 45° line gets -45°.
            float angle = -90 + linedeg;
            rt.eulerAngles = new Vector3(0, 0, angle);
        }
        return falseNewLines;
    }
}
