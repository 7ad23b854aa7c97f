// Stand-in for the car physics library's Simulator (the library can't be had here): each FixedTick steps every enabled car by the fixed time step.
using System.Collections.Generic;
using UnityEngine;

namespace CarX
{
    public class Simulator
    {
        public static readonly Simulator Instance = new Simulator();

        private readonly List<Car> cars = new List<Car>();

        internal void Add(Car car)
        {
            if (!cars.Contains(car))
                cars.Add(car);
        }

        internal void Remove(Car car)
        {
            cars.Remove(car);
        }

        public void FixedTick()
        {
            foreach (var car in cars.ToArray())
            {
                if (car != null && car.isActiveAndEnabled)
                    car.Step(Time.fixedDeltaTime);
            }
        }
    }
}
