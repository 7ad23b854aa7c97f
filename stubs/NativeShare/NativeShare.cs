// Stand-in for the NativeShare plugin: there is no share sheet, a share is only logged.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    private readonly List<string> files = new List<string>();

    public NativeShare AddFile(string filePath)
    {
        files.Add(filePath);
        return this;
    }

    public void Share()
    {
        Debug.Log("NativeShare.Share " + string.Join(", ", files));
    }
}
