using UnityEngine;

// Extra consistency checks run only in debug builds.
public static class DebugAsserts
{
    public static bool Enabled
    {
        get { return Debug.isDebugBuild; }
    }
}
