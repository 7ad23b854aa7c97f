/*
 * Exposes the opponent's name, car id and scores for the real-time match HUD, read live from the
 * opponent car and ticks model passed to the constructor.
 */
using EVTELIX.Network.Thrift.Model;

namespace Drift.Hud
{
    public class RtmHudModel : IRtmHudModel
    {
        private readonly OpponentCar opponentCar;
        private readonly DriftRTMTicksModel opponentTicksModel;

        public RtmHudModel(OpponentCar opponentCar, DriftRTMTicksModel opponentTicksModel)
        {
            this.opponentCar = opponentCar;
            this.opponentTicksModel = opponentTicksModel;
        }

        public string OpponentName
        {
            get { return opponentCar.Name; }
        }

        public int OpponentCarId
        {
            get { return opponentCar.CarId; }
        }

        public int OpponentScore
        {
            get { return opponentTicksModel.Score; }
        }

        public int OpponentTotalScore
        {
            get { return opponentTicksModel.TotalScore; }
        }
    }
}
