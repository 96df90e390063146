using System.Collections.Generic;

/// <summary>
/// Wrapper of the ThinkingData analytics service. This build talks to no outside service: it keeps
/// what it is given (super properties, user properties, tracked events) and sends nothing.
/// </summary>
public class ThinkingAnalysticMgr
{
    /// <summary>Properties attached to every later event.</summary>
    public readonly Dictionary<string, object> SuperProperties = new Dictionary<string, object>();

    /// <summary>Properties of the player.</summary>
    public readonly Dictionary<string, object> UserProperties = new Dictionary<string, object>();

    /// <summary>Tracked events in order: name, the caller's key/value list, and the super properties at that time.</summary>
    public readonly List<(string eventName, object[] properties, Dictionary<string, object> superProperties)> TrackedEvents =
        new List<(string, object[], Dictionary<string, object>)>();

    public void SetSuperProperties(string appVersion)
    {
        SuperProperties["app_version"] = appVersion;
    }

    public void SetSuperProperties_TerrainId(int terrainId)
    {
        SuperProperties["terrain_id"] = terrainId;
    }

    public void SetSuperProperties_ABTest(string abTestValue)
    {
        SuperProperties["abtest"] = abTestValue;
    }

    public void SetSuperProperties_Hotfix(int hotfixVersion)
    {
        SuperProperties["hotfix_version"] = hotfixVersion;
    }

    public void SetUserInfo(string key, object value)
    {
        UserProperties[key] = value;
    }

    public void Track(string eventName, object[] properties)
    {
        TrackedEvents.Add((eventName, properties, new Dictionary<string, object>(SuperProperties)));
    }
}
