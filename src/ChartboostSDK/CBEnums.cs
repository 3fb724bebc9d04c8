/*
 * Enumerations for the ChartboostSDK namespace: level-type codes with explicit integer values one
 * through five, click error kinds, and status bar behaviours.
 */
namespace ChartboostSDK
{
    public enum CBLevelType : int
    {
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    }

    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }

    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect
    }
}
