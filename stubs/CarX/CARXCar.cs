// Stand-in for the car physics library's CARXCar component (the library can't be had here).
public class CARXCar : CarX.Car
{
}
