/*
 * Declares an empty public class in the Business namespace, with no members.
 */
namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// Only the compiler's default parameterless constructor exists, since no constructor is
    /// declared.
    /// </summary>
    public class ActivityLog
    {
    }
}
