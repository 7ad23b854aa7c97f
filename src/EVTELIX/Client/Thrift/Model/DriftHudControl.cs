/*
 * Enumerates ten control kinds; with no explicit values they number 0 to 9 in declared order, so
 * reordering members changes their values.
 */
namespace EVTELIX.Client.Thrift.Model
{
    public enum DriftHudControl
    {
        WHEEL,
        STEERING_SLIDER,
        GYROSCOPE,
        LEFT_ARROW,
        RIGHT_ARROW,
        ACCELERATION_PEDAL,
        ACCELERATION_SLIDER,
        AUTO_ACCELERATION,
        BRAKE_PEDAL,
        HANDBRAKE,
    }
}
