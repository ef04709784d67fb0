// Stand-in for Unity Analytics (UnityEngine.Analytics): prints each custom event, no network.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
        {
            Debug.Log("Analytics event: " + customEventName + (eventData == null ? "" : " " + string.Join(", ", eventData)));
        }
    }
}
