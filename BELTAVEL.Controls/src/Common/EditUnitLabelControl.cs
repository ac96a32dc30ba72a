/*
 * A row of label, numeric edit box and bordered unit box, tied to one setting through the base
 * settings control. Each text change is handed to the settings manager, and the box turns red when
 * it is rejected. When the manager signals a data change, the setting's value is formatted into
 * the edit box; if that changes the text, TextChanged fires and writes it back through the
 * manager. Tag is copied to every child control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;
using System.ComponentModel;

namespace BELTAVEL.Controls.Common
{
    /// <summary>
    /// Edit control combined with label and unit
    /// </summary>
    public class EditUnitLabelControl : BaseSettingsControl
    {
        public EditUnitLabelControl()
        {
            InitializeComponent();

            UnitVisible = true;
            UnitColor = Color.Black;
        }

        /// <summary>
        /// Edit control
        /// </summary>
        public EditControl EditControl
        {
            get { return editControl; }
        }

        /// <summary>
        /// Edit label control
        /// </summary>
        public Label LabelControl
        {
            get { return label; }
        }

        /// <summary>
        /// Text of label
        /// </summary>
        [Category("Custom")]
        public String LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// unit text
        /// </summary>
        [Category("Custom")]
        public String UnitText
        {
            get { return unit.Text; }
            set { unit.Text = value; }
        }

        /// <summary>
        /// Tag
        /// </summary>
        new public object Tag
        {
            get { return base.Tag; }
            // Declared with new, so this runs only when the property is used through an
            // EditUnitLabelControl reference; through a Control reference only the base Tag
            // changes.
            set
            {
                base.Tag = value;
                label.Tag = value;
                editControl.Tag = value;
                unit.Tag = value;
            }
        }

        /// <summary>
        /// Makes unit visible
        /// </summary>
        public bool UnitVisible
        {
            get { return unitPanel.Visible; }
            set
            {
                unitPanel.Visible = value;
                // The edit box is 80 pixels wide beside the 40-pixel unit box and 120 pixels wide
                // when the unit is hidden; starting at x 130 it then ends at 250, filling the row.
                editControl.Size = new Size(80 + 40 * (value ? 0 : 1), 25);
            }
        }

        /// <summary>
        /// Unit color
        /// </summary>
        public Color UnitColor
        {
            get { return unitPanel.BackColor; }
            set
            {
                unitPanel.BackColor = value;
                unit.BackColor = value;
            }
        }

        /// <summary>
        /// Edit control enabled or not
        /// </summary>
        public bool Enabled
        {
            // This hides Control.Enabled and toggles only the edit box, leaving the label and unit
            // enabled; calls through a Control reference reach the base property instead.
            get { return editControl.Enabled; }
            set { editControl.Enabled = value; }
        }

        #region protected functions
        /// <summary>
        /// Update the display
        /// </summary>
        protected override void _settingsManager_DataChange()
        {
            if (Tag == null || _setting == null)
            {
                return;
            }

            string text = EditControl.Text;
            // An invalid value is left as typed, and so is text ending in '.', so a decimal still
            // being entered such as "3." is not overwritten by the reformatted "3".
            if (!_setting.Valid || (text.Length > 0 && text[text.Length - 1] == '.'))
            {
                return;
            }

            UnitsType destType = _setting.BaseUnit;
            string valueString = string.Empty;
            // Settings with a unit go through Units.GetValue and are shown with up to three
            // decimals; unitless settings use ValueString unchanged.
            if (destType != UnitsType.None)
            {
                var displayVal = Units.GetValue(_setting.Value, destType);
                var format = Units.UnitsSystem == UnitsSystemType.SI ? ("0.000") : ("0.000");
                valueString = EditControl.FormatToString(displayVal, format: format);
            }
            else
            {
                valueString = _setting.ValueString;
            }
            EditControl.Text = valueString;
        }
        #endregion protected functions

        #region Event Handlers
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editControl_TextChanged(object sender, EventArgs e)
        {
            if (Tag == null || Tag.ToString() == String.Empty || _settingsManager == null || _setting == null)
            {
                return;
            }

            // Runs on every keystroke and on every change written in code; a rejected value stays
            // in the box and only turns it red.
            bool putValueValid = _settingsManager.PutSettingValue(_setting, editControl.Text);
            editControl.Error = !putValueValid;
        }

        private void editControl_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Read-only boxes get white-on-dark-grey colours; the ForeColor written here also
            // changes EditControl.Error, which reads false for both white and black.
            if (editControl.ReadOnly)
            {
                editControl.BackColor = Color.DarkGray;
                editControl.ForeColor = Color.White;
            }
            else
            {
                editControl.BackColor = Color.White;
                editControl.ForeColor = Color.Black;
            }
        }
        #endregion Event Handlers

        #region Component designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.unitPanel = new BELTAVEL.Controls.Common.PanelWithBorder();
            this.unit = new System.Windows.Forms.Label();
            this.editControl = new BELTAVEL.Controls.Common.EditControl();
            this.unitPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label.Location = new System.Drawing.Point(0, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(126, 17);
            this.label.TabIndex = 7;
            this.label.Text = "label";
            // 
            // unitPanel
            // 
            this.unitPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unitPanel.BackColor = System.Drawing.Color.Black;
            this.unitPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(55)))), ((int)(((byte)(89)))));
            this.unitPanel.BorderWidth = 1;
            this.unitPanel.Controls.Add(this.unit);
            this.unitPanel.Location = new System.Drawing.Point(210, 0);
            this.unitPanel.Name = "unitPanel";
            this.unitPanel.Size = new System.Drawing.Size(40, 25);
            this.unitPanel.TabIndex = 10;
            this.unitPanel.TabStop = false;
            // 
            // unit
            // 
            this.unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unit.AutoSize = true;
            this.unit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unit.ForeColor = System.Drawing.Color.White;
            this.unit.Location = new System.Drawing.Point(-2, 3);
            this.unit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.unit.Name = "unit";
            this.unit.Size = new System.Drawing.Size(29, 17);
            this.unit.TabIndex = 9;
            this.unit.Text = "unit";
            // 
            // editControl
            // 
            this.editControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editControl.EditType = BELTAVEL.Controls.Common.EditType.Double;
            this.editControl.Error = false;
            this.editControl.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editControl.ForeColor = System.Drawing.Color.Black;
            this.editControl.Location = new System.Drawing.Point(130, 0);
            this.editControl.Name = "editControl";
            this.editControl.Size = new System.Drawing.Size(80, 25);
            this.editControl.TabIndex = 0;
            this.editControl.ReadOnlyChanged += new System.EventHandler(this.editControl_ReadOnlyChanged);
            this.editControl.TextChanged += new System.EventHandler(this.editControl_TextChanged);
            // 
            // EditUnitLabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitPanel);
            this.Controls.Add(this.editControl);
            this.Controls.Add(this.label);
            this.Name = "EditUnitLabelControl";
            this.Size = new System.Drawing.Size(250, 25);
            this.unitPanel.ResumeLayout(false);
            this.unitPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label;
        private EditControl editControl;
        private System.Windows.Forms.Label unit;
        private PanelWithBorder unitPanel;
    }
}
