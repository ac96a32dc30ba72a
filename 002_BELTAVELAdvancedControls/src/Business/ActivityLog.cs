/*
 * The activity log a session carries along with its data logger and script. It holds nothing yet:
 * no part of the program writes to it or reads from it.
 */
namespace BELTAVEL.AdvancedControls.Business
{
    public class ActivityLog
    {
    }
}
