/*
 * Gives FileManager the recent-file collection it edits directly, a change-flag call, and a save.
 */
namespace BELTAVEL.Controls.Business
{
    using System.Collections.Specialized;

    public interface IFileSettings
    {
        StringCollection GetMostRecentlyUsedFiles();
        void UpdateMRUFFlag();
        void Save();
        
    }
}
