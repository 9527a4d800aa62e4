// Stand-in for Firebase Analytics, a service that can't be reached here: LogEvent prints the event.
using System;

namespace Firebase.Analytics;

public class Parameter
{
    readonly string text;

    public Parameter(string name, long value) => text = name + "=" + value;

    public override string ToString() => text;
}

public static class FirebaseAnalytics
{
    public const string EventLevelUp = "level_up", ParameterLevel = "level";

    public static void LogEvent(string name, params Parameter[] parameters) =>
        Console.WriteLine("analytics " + name + " " + string.Join<Parameter>(" ", parameters));
}
