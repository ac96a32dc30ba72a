/*
 * Settings store the PortManager keeps its recent-port list in. The list is returned live, so
 * changes made to it are what the store saves; UpdateMRUFlag marks the store as changed.
 */
using System.Collections.Specialized;

namespace BELTAVEL.Communications
{
    public interface IPortSettings
    {
        void UpdateMRUFlag();

        StringCollection GetMostRecentlyUsedPorts();
    }
}
