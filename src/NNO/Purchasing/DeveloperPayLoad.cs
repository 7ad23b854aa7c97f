/*
 * JSON-serializable payload written into each purchase and read back from receipts to tie a
 * purchase to a profile.
 */
using System;
using UnityEngine;

namespace NNO.Purchasing
{
    [Serializable]
    public class DeveloperPayLoad
    {
        public string id;

        public int source;

        public long userId = -1L;

        public DeveloperPayLoad()
        {
        }

        public static DeveloperPayLoad Parse(string json)
        {
            return JsonUtility.FromJson<DeveloperPayLoad>(json);
        }
    }
}
