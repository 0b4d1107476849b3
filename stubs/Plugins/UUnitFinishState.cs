// A stand-in for the PlayFab UUnit test framework's finish state (not its code).
namespace PlayFab.UUnit
{
    public enum UUnitFinishState { PASSED, FAILED, SKIPPED }
}
