/*
 * Contract for a status display: text, progress range and style, shown or hidden.
 */
namespace BELTAVEL.Data.Interfaces
{
    public interface IStatus
    {
        string StatusText { get; set; }
        int ProgressMax { get; set; }
        int ProgressCurrent { get; set; }
        int ProgressBarStyle { get; set; }

        void Show();
        void Hide();
    }
}
