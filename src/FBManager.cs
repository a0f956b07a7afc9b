using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Logs the levels played through Facebook app events.
/// </summary>
public class FBManager : DevOne.Patterns.Singleton<FBManager>
{
    public override void InitInAwake()
    {
    }

    public void PostLevel(string mode, string level)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["Mode"] = mode;
        parameters["Level"] = level;
        FB.LogAppEvent("PostLevel", null, parameters);
    }
}
