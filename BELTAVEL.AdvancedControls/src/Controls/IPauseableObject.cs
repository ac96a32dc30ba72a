namespace BELTAVEL.AdvancedControls.Controls
{
    /// <summary>
    /// Interface to inform an object we are pausing
    /// </summary>
    public interface IPauseableObject
    {
        /// <summary>
        /// Pause not needed UI/Busines updates/functions
        /// </summary>
        void Pause();

        /// <summary>
        /// Resume
        /// </summary>
        void Resume();
    }
}
