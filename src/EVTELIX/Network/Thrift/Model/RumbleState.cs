namespace EVTELIX.Network.Thrift.Model {
    /// <summary>
    /// Starts at 1, so zero is not a rumble state.
    /// </summary>
    public enum RumbleState {
        // Rumble is in preparation state
        PREPARATION = 1,
        // Rumble has been started
        STARTED,
        // Rumble completed
        COMPLETED
    }
}
