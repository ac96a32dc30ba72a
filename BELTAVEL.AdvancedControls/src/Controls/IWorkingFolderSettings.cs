namespace BELTAVEL.AdvancedControls.Controls
{
    /// <summary>
    /// Common interface for all controls using a working path
    /// </summary>
    public interface IWorkingFolderSettings
    {
        string GetWorkingFolder();
        void SetWorkingFolder(string name);
        void Save();
    }
}
