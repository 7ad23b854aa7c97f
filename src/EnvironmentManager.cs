/*
 * Finds the scene's race and garage environments on first request and caches them; because a
 * destroyed Unity object compares equal to null, a destroyed cached environment triggers a new
 * search.
 */
using UnityEngine;


public class EnvironmentManager 
{
    private RaceEnvironment raceEnvironment;

    private AbstractGarageEnvironment garageEnvironment;

    public RaceEnvironment GetRaceEnvironment()
    {
        if(raceEnvironment == null)
        {
            raceEnvironment = Object.FindObjectOfType<RaceEnvironment>();
        }
        return raceEnvironment;
    }

    public T GetRaceEnvironment<T>() where T : RaceEnvironment
    {
        // The typed getters cast with as, so they return null when the found environment is of
        // another type or none exists.
        return GetRaceEnvironment() as T;
    }

    public AbstractGarageEnvironment GetAbstractGarageEnvironment()
    {
        if (garageEnvironment == null)
        {
            garageEnvironment = Object.FindObjectOfType<AbstractGarageEnvironment>();
        }
        return garageEnvironment;
    }

    public T GetGarageEnvironment<T>() where T : AbstractGarageEnvironment
    {
        return GetAbstractGarageEnvironment() as T;
    }

    public DragRaceEnvironment GetDragRaceEnvironment()
    {
        return GetRaceEnvironment() as DragRaceEnvironment;
    }
}
