// Stand-in for the engine's input, time, cursor and quitting, set and read by the host.
namespace UnityEngine;

public enum KeyCode { Space, E, Q }

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    // A key's name when pressed, "up:" and the name when released, "mouse:" and the button.
    public static readonly HashSet<string> pressed = new();
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());
    public static bool GetKeyUp(KeyCode key) => pressed.Contains("up:" + key);
    public static bool GetMouseButtonDown(int button) => pressed.Contains("mouse:" + button);
}

public static class Time
{
    public static float deltaTime = 0.02f;
}

public static class Cursor
{
    public static bool visible;
}

public static class Application
{
    public static bool quitAsked;
    public static void Quit() => quitAsked = true;
}
