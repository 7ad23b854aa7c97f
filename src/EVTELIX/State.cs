using EVTELIX.Client.Thrift.Model;

namespace EVTELIX
{
    // Client state kept across launches.
    public class State
    {
        /// <summary>
        /// Never null: both constructors assign a StateData instance.
        /// </summary>
        private readonly StateData state;

        public State()
        {
            state = new StateData();
        }

        public State(StateData state)
        {
            // A null argument falls back to an empty StateData, so GetThriftData never returns
            // null.
            this.state = state ?? new StateData();
        }

        /// <summary>
        /// Returns the held instance itself, not a copy, so changes to the result change this
        /// State.
        /// </summary>
        public StateData GetThriftData()
        {
            return state;
        }
    }
}
