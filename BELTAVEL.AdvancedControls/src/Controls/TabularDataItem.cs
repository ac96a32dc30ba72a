/*
 * Shows a caption beside a read-only, right-aligned text box. Label and Value read and write those
 * two controls' text directly, so the control keeps no other state.
 */
#region Namespaces

using System.Windows.Forms;
using BELTAVEL.Controls.Custom;
using BELTAVEL.Controls.Common;

#endregion

namespace BELTAVEL.AdvancedControls.Controls
{
    /// <summary>
    /// Tabular data item control.
    /// </summary>
    public partial class TabularDataItem : UserControl
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TabularDataItem()
        {
            InitializeComponent();
            LocalizeControl();

            // These defaults replace the designer's caption text and the empty box, so an unset
            // item shows a placeholder caption and a dash.
            Label = "text";
            Value = "-";
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Label title.
        /// </summary>
        public string Label
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// Label value.
        /// </summary>
        public string Value
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Localizes the controls.
        /// </summary>
        private void LocalizeControl()
        {
            // Nothing to do
        }
        #endregion
    }
}
