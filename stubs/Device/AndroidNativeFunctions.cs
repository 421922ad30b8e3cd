// Stand-in for the phone's native plug-in (AndroidNativeFunctions): isInstalledApp answers from the setting
// GAME_INSTALLED_APPS, a comma-separated list of package names.
using System;
using System.Linq;

public static class AndroidNativeFunctions
{
    public static bool isInstalledApp(string packageName)
    {
        string installed = Environment.GetEnvironmentVariable("GAME_INSTALLED_APPS") ?? string.Empty;
        return installed.Split(',').Select(x => x.Trim()).Contains(packageName);
    }
}
