using System.IO;
using BELTAVEL.Data;

namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// Base of the ASCII exports a session runs over a PD0 file.
    /// </summary>
    public abstract class BaseExport
    {
        /// <summary>
        /// Prepares the settings of the export before the first ensemble is written.
        /// </summary>
        public abstract void InitializeExportSettings();

        /// <summary>
        /// Writes the description (header) of the export, taken from the first ensemble.
        /// </summary>
        public abstract void ExportDescription(ProcPD0Ensemble ensemble, StreamWriter output);

        /// <summary>
        /// Writes one processed ensemble as text.
        /// </summary>
        public abstract void ExportToASCII(ProcPD0Ensemble ensemble, StreamWriter output);
    }
}
