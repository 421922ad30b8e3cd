using UnityEngine;


/// <summary>
/// All overloads discard their arguments, so every call records nothing.
/// </summary>
public class GoogleAnalyticsV3 {

    public void LogEvent(string category, string action, string label)
    {
    }

    public void LogEvent(string crosspromo, string p1, string p2, int p3)
    {
    }

    public void LogEvent(string v, string chlievik, string levelChipRunner, long spinsOnSlot4CountCurrentSession)
    {
    }

}
