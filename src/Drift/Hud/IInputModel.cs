namespace Drift.Hud
{
    /// <summary>
    /// Driver input read each physics tick: pedals and handbrake in 0..1, steering positive to the left.
    /// </summary>
    public interface IInputModel
    {
        float Acceleration { get; }
        float Brake { get; }
        float HandBrake { get; }
        float Steering { get; }
    }
}
