/*
 * Lists the three results a division change can have; StartupData carries one of them.
 */
namespace TelteZo.CoreObjects.Divisioning
{
    public enum DivisionChangingStatus
    {
        Unchanged,
        Advanced,
        Dropped
    }
}
