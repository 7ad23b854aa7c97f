/*
 * Draws two tuning charts: engine rpm against road speed for each gear, and torque and power
 * against rpm. Init hooks slider movement to redraw and sizes both rpm axes from the stock
 * over-rev limit raised by its largest allowed percentage. Every redraw goes through UpdateGraphs,
 * which rescales the speed axis, draws the gear lines and moves the rpm marker, then rebuilds the
 * torque and power curves. The torque chart reuses line images generated at init, and the yUnit
 * computed there also labels the separate power axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class TuningGraphs : MonoBehaviour
{
    [Inject]
    private Settings settings;

    [Inject]
    private TuningManager tuningManager;

    [Inject]
    private UIAssetManager assetManager;

    [Inject]
    private UIManager uiManager;

    [SerializeField]
    private Toggle graphToggle;

    [Header("RPM Speed")]
    [SerializeField]
    private Graph rpmSpeedGraph;

    [SerializeField]
    private Color firstGearColor;

    [SerializeField]
    private TuningGraphsRpmLine rpmLine;
    
    [SerializeField]
    private Text speedUnitsName;

    [Header("Torque")]
    [SerializeField]
    private Graph powerTorqueGraph;

    [SerializeField]
    private Color torqueColor;

    [SerializeField]
    private Color powerColor;

    [SerializeField]
    private GridLayoutGroup powerAxis;

    [SerializeField]
    private RectTransform powerAxisUnitPrefab;

    [SerializeField]
    private Text powerUnitsName;

    [SerializeField]
    private Text torqueUnitsName;

    [SerializeField]
    private bool smoothCurves = true;

    [SerializeField]
    private AnimationCurve testCurve;

    private int smoothPointsMultiplier = 2;
    private int yUnit;

    public void Init(TuningGearboxPanel panel)
    {
        // Subscribed before the early return, so a newly passed panel drives redraws even when the
        // graph markup already exists.
        panel.OnGearboxSliderMove += UpdatedGraphs;
        if (rpmSpeedGraph.MarkupGenerated)
        {
            return;
        }
        DependencyInjector.Inject(this);
        // Top of both rpm axes is the stock limiter scaled up by the largest allowed over-rev
        // percentage, so a 7000 limit with a 0.1 fraction gives 7700.
        var maxOverRev = Mathf.RoundToInt(tuningManager.StockGearbox.OverRevLimiter*(1+ MathfUtils.FromPercent100(network_profileConstants.OVER_REV_LIMITER_MAX_VALUE)));
        InitSpeedGraph(panel, maxOverRev);
        InitTorqueGraph(maxOverRev);
        UpdatedGraphs();
        uiManager.ActiveScreen.UpdateGamepadSelected(graphToggle);
    }

    public void UpdatedGraphs()
    {
        UpdateGraphs(tuningManager.CurrentGearbox);
    }

    public void UpdateGraphs(GearboxTuning tuning)
    {
        UpdateSpeedGraph(tuning);
        BuildTorqueGraph(tuning);
    }

    private void InitSpeedGraph(TuningGearboxPanel panel, int maxOverRev)
    {
        // One 1000 rpm unit per whole thousand plus one, by integer division: 7700 gives 8 units
        // spanning 8000.
        var unitsCount = maxOverRev / 1000 + 1;
        rpmSpeedGraph.GenerateAxisMarkup(unitsCount, false, false);

        var graphLines = rpmSpeedGraph.GenerateLineImages(tuningManager.CurrentGearbox.Gears.Count);
        graphLines[0].color = firstGearColor;
        speedUnitsName.text = Localization.Get(Options.IsMetric ? "labelKMH" : "labelMPH");
    }

    private void InitTorqueGraph(int maxOverRev)
    {
        var sourceCurve =
            CarCalculator.ConvertTorqueCurveForView(
                settings.Profile.PlayerCars.CurrentCar.GetActiveUpgradesResult().TorqueCurve,
                maxOverRev);

        var unitsCount = maxOverRev / 1000 + 1;
        // The shared Y scale must fit the larger of the peak torque and peak power values.
        var powerMaxInGraph = sourceCurve.Max(s => s.TorqueSystemSensible());
        var torqueMaxInGraph = sourceCurve.Max(s => s.PowerSystemSensible());
        var valueMaxInGraph = Mathf.Max(powerMaxInGraph, torqueMaxInGraph);
        yUnit = ScaleUnit(Convert.ToInt32(valueMaxInGraph), unitsCount);

        powerTorqueGraph.GenerateAxisMarkup(unitsCount, false, false);
        powerTorqueGraph.UpdateUnitValues(1000, yUnit);

        // Line-image pool for the curves: 10 source points give 21 points and 61 images, while a
        // smoothed build of both curves draws 2 × 27 = 54 segments.
        var pointsCount = ((sourceCurve.Count*smoothPointsMultiplier) + 1);
        var linesCount = 1 + (pointsCount - 1)*3;
        var graphLines = powerTorqueGraph.GenerateLineImages(linesCount);
        ColorTorquePowerLines(graphLines);

        powerAxis.cellSize = powerTorqueGraph.Yaxis.cellSize;
        var rpmAxisHeight = powerTorqueGraph.Yaxis.GetComponent<RectTransform>().sizeDelta;
        var powerAxisRect = powerAxis.GetComponent<RectTransform>();
        var powerAxisSize = powerAxisRect.sizeDelta;
        powerAxisSize.y = rpmAxisHeight.y;
        powerAxisRect.sizeDelta = powerAxisSize;
        powerAxisUnitPrefab.gameObject.SetActive(false);
        for (var i = 0; i < unitsCount; i++)
        {
            var unit = assetManager.InstantiatePrefab(powerAxisUnitPrefab, powerAxis.transform);
            var unitTxt = unit.GetComponentInChildren<Text>();
            // Labels start at one unit, not zero: with yUnit 60 they read 60, 120, 180 and so on.
            unitTxt.text = ((i + 1)*yUnit).ToString();
            // Above 10 units every odd-indexed label is hidden, so only 60, 180, 300 and so on
            // stay visible.
            if (unitsCount > 10 && i%2 == 1)
            {
                unitTxt.gameObject.SetActive(false);
            }
        }

        powerUnitsName.text = Options.IsMetric
            ? "UpgradeParam_POWER_suffix_metric".Localize()
            : "UpgradeParam_POWER_suffix_imperial".Localize().ToUpper();
        torqueUnitsName.text = Options.IsMetric
            ? "UpgradeParam_NITRO_TORQUE_suffix_metric".Localize()
            : "UpgradeParam_NITRO_TORQUE_suffix_imperial".Localize();

        BuildTorqueGraph(tuningManager.CurrentGearbox);
    }


    /// <summary>
    /// Splits by integer half: with 5 images, indices 0 and 1 get torque and 2 to 4 get power,
    /// matching BuildTorqueGraph, which lists torque segments before power segments.
    /// </summary>
    private void ColorTorquePowerLines(List<Image> lines)
    {
        var index = 0;
        for (; index < lines.Count/2; index++)
        {
            lines[index].color = torqueColor;
        }
        for (; index < lines.Count; index++)
        {
            lines[index].color = powerColor;
        }
    }

    private void UpdateSpeedGraph(GearboxTuning tuning)
    {
        var graphData = tuningManager.GetTuningGraph(tuning);
        var maxSpeedInGraph = (Options.IsMetric
            ? graphData.OrderByDescending(g => g.SpeedKmh).FirstOrDefault().SpeedKmh
            : graphData.OrderByDescending(g => g.SpeedMph).FirstOrDefault().SpeedMph);
        // The speed axis shares the rpm graph's unit count, so its step is the highest speed
        // spread over those units and rounded by ScaleUnit; the rpm step stays 1000.
        var xStep = ScaleUnit(Convert.ToInt32(maxSpeedInGraph), rpmSpeedGraph.UnitsCount);
        rpmSpeedGraph.UpdateUnitValues(xStep, 1000);
        UpdateGears(graphData);
        rpmLine.UpdateRpmLine(rpmSpeedGraph, tuning.OverRevLimiter);
    }

    private void BuildTorqueGraph(GearboxTuning tuning)
    {
        var upgradeResult = settings.Profile.PlayerCars.CurrentCar.GetActiveUpgradesResult();
        // Unlike at init, the curve is converted with the shown tuning's limiter rather than the
        // init maximum, so its point count can differ.
        var torqueCurveOriginalScale = CarCalculator.ConvertTorqueCurveForView(upgradeResult.TorqueCurve, tuning.OverRevLimiter);
        // At least two points are needed for a segment; otherwise the previously drawn lines stay
        // as they are.
        if (torqueCurveOriginalScale.Count < 2)
        {
            return;
        }

        var torquePoints = new Vector2[torqueCurveOriginalScale.Count];
        var powerPoints = new Vector2[torqueCurveOriginalScale.Count];
        for (var i = 0; i < torqueCurveOriginalScale.Count; i++)
        {
            var point = torqueCurveOriginalScale[i];
            torquePoints[i] = new Vector2(point.Rpm, point.TorqueSystemSensible());
            powerPoints[i] = new Vector2(point.Rpm, point.PowerSystemSensible());
        }
        var smoothTorque = torquePoints;
        var smoothPower = powerPoints;
        if (smoothCurves)
        {
            smoothTorque = AnimCurveSmoothing(torquePoints);
            smoothPower = AnimCurveSmoothing(powerPoints);
        }



        // Torque segments fill the first part and power segments follow at offset
        // smoothTorque.Length - 1; both arrays have equal length, giving the equal halves
        // ColorTorquePowerLines expects.
        var lines = new Graph.Line[smoothTorque.Length - 1 + (smoothPower.Length - 1)];
        for (var i = 0; i < smoothTorque.Length - 1; i++)
        {
            lines[i] = new Graph.Line(smoothTorque[i], smoothTorque[i + 1]);
        }
        for (var i = 0; i < smoothPower.Length - 1; i++)
        {
            lines[smoothTorque.Length - 1 + i] = new Graph.Line(smoothPower[i], smoothPower[i + 1]);
        }
        var torquePowerLines = powerTorqueGraph.DrawLines(lines);
        if (torquePowerLines != null)
        {
            ColorTorquePowerLines(torquePowerLines);
        }
    }

    /// <summary>
    /// Loads the points into the serialized testCurve as keyframes, smooths every key's tangents,
    /// then samples the curve at one and two thirds of each interval. The result has 1 + 3(n - 1)
    /// points, so 4 points become 10, with the original points at every third slot. testCurve is
    /// overwritten on each call, so torque and power are smoothed one after the other.
    /// </summary>
    private Vector2[] AnimCurveSmoothing(Vector2[] points)
    {
        var keyframes = new Keyframe[points.Length];
        for (var i = 0; i < points.Length; i++)
        {
            keyframes[i] = new Keyframe(points[i].x, points[i].y);
        }
        testCurve.keys = keyframes;
        for (var i = 0; i < points.Length; i++)
        {
            testCurve.SmoothTangents(i, 0);
        }

        var steps = points.Length - 1;
        var resultCurve = new Vector2[1 + (steps*3)];
        resultCurve[0] = points[0];
        for (var i = 1; i <= steps; i++)
        {
            var pLow = points[i - 1];
            var pHigh = points[i];
            var pLowToHigh = Vector2.zero;
            var pHighToLow = Vector2.zero;
            pLowToHigh.x = Mathf.Lerp(pLow.x, pHigh.x, 0.33333333333f);
            pHighToLow.x = Mathf.Lerp(pLow.x, pHigh.x, 0.66666666666f);
            pLowToHigh.y = testCurve.Evaluate(pLowToHigh.x);
            pHighToLow.y = testCurve.Evaluate(pHighToLow.x);
            // For interval i the slots are 3i - 2, 3i - 1 and 3i: interval 1 fills 1, 2 and 3,
            // leaving slot 0 for the first point.
            resultCurve[i*3 - 2] = pLowToHigh;
            resultCurve[i*3 - 1] = pHighToLow;
            resultCurve[i*3] = pHigh;
        }
        return resultCurve;
    }

    /// <summary>
    /// Rounds max up to a multiple of 50, picks a rounding step by its size, spreads it over
    /// unitsCount and rounds that share up to the step. Example: max 437 with 8 units gives 450,
    /// step 20, 450 / 8 = 56.25, rounded up to 60, so 8 × 60 = 480 covers 450.
    /// </summary>
    private int ScaleUnit(int max, int unitsCount)
    {
        var totalMax = Mathf.Ceil(((float) max/50f))*50;
        var roundTo = 0f;
        if (totalMax < 400)
        {
            roundTo = 10;
        }
        else if (totalMax >= 400 && totalMax < 800)
        {
            roundTo = 20;
        }
        else if (totalMax >= 800 && totalMax < 2000)
        {
            roundTo = 30;
        }
        else
        {
            roundTo = 50;
        }

        var yUnit = (float) totalMax / unitsCount;
        yUnit = Mathf.Ceil(yUnit / roundTo)*roundTo;
        return Convert.ToInt32(yUnit);
    }

    /// <summary>
    /// graphData is read in pairs: each even entry starts a gear line and the following odd entry
    /// ends it, with speed on X and rpm on Y. A trailing unpaired entry is ignored, so 9 entries
    /// give 4 lines.
    /// </summary>
    private void UpdateGears(CarCalculator.RpmSpeed[] graphData)
    {
        var lines = new Graph.Line[graphData.Length/2];
        for (var i = 0; (i*2 + 1) < graphData.Length; i++)
        {
            var from = Vector2.zero;
            from.x = Options.IsMetric ? graphData[i*2].SpeedKmh : graphData[i*2].SpeedMph;
            from.y = graphData[i*2].Rpm;
            var to = Vector2.zero;
            to.x = Options.IsMetric ? graphData[(i*2) + 1].SpeedKmh : graphData[(i*2) + 1].SpeedMph;
            to.y = graphData[(i*2) + 1].Rpm;
            lines[i] = new Graph.Line(from, to);
        }
        rpmSpeedGraph.DrawLines(lines);
    }
}
