/*
 * Dockable script editor window for the left side of the main window. Nothing names a script
 * engine for it, so it offers the editor alone: text typed or pasted stays in the window.
 */
using WeifenLuo.WinFormsUI.Docking;

namespace GalviTix.Controls
{
    public partial class PythonScriptForm : DockContent
    {
        public PythonScriptForm()
        {
            InitializeComponent();
        }
    }
}
