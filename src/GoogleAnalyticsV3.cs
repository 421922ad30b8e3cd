using UnityEngine;


/// <summary>
/// All overloads discard their arguments, so every call records nothing.
/// </summary>
public class GoogleAnalyticsV3 {

    public void LogEvent(string category, string action, string label)
    {
    }

    public void LogEvent(string category, string action, string label, int value)
    {
    }

    public void LogEvent(string category, string action, string label, long value)
    {
    }

}
