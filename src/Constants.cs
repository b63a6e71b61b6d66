/// <summary>
/// Mission state shared by the scripts.
/// </summary>
public static class Constants
{
    public static bool OnGoingMission;
    public static bool levelComplete;
    // The level being played, from 1.
    public static int selectedLevel;
}
