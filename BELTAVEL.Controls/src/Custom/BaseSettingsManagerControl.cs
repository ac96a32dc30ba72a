/*
 * Base for panels whose input controls read and write a shared SettingsManager. Assigning a
 * manager subscribes DataChanged to its DataChange event, fills every tagged child control from
 * it, and calls DataChanged once. The change handlers write edits from the sending control back
 * into the current manager through UiHelper. Disposal assigns null, which detaches the event.
 */
namespace BELTAVEL.Controls.Custom
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using BELTAVEL.Controls.Common;
    using BELTAVEL.Data;

    public class BaseSettingsManagerControl : UserControl
    {
        /// <summary>
        /// Read and written by derived controls. It is null until a manager is assigned.
        /// </summary>
        protected SettingsManager _settingsManager;

        public BaseSettingsManagerControl() : base()
        {
            this.InitializeComponent();

            this._settingsManager = null;
            this.Disposed += this.BaseSettingsManagerControl_Disposed;
        }

        public virtual SettingsManager SettingsManager
        {
            get => this._settingsManager;

            set
            {
                // Unhooking first means that reassigning the same manager does not subscribe
                // twice, and that a replaced manager no longer calls this control.
                if (this._settingsManager != null)
                {
                    this._settingsManager.DataChange -= this.DataChanged;
                }

                this._settingsManager = value;

                // A null value only detaches. A non-null manager fills the tagged children before
                // DataChanged runs, so overrides see controls that are already filled.
                if (value != null)
                {
                    this._settingsManager.DataChange += this.DataChanged;
                    UiHelper.UpdateAllControlsByTag(this, this.SettingsManager);
                    this.DataChanged();
                }
            }
        }

        // This will be called when the settings data changes,
        // or when it is connected to another settings manager
        public virtual void DataChanged()
        {
        }

        /// <summary>
        /// Clearing the manager detaches from DataChange, so its event no longer references or
        /// calls this disposed control. The handler then removes itself.
        /// </summary>
        private void BaseSettingsManagerControl_Disposed(object sender, EventArgs e)
        {
            this.SettingsManager = null;
            this.Disposed -= this.BaseSettingsManagerControl_Disposed;
        }

        /// <summary>
        /// Each handler casts the sender to the control type it names, so attaching it to a
        /// different control type throws InvalidCastException. It writes into whichever manager is
        /// current when the event fires.
        /// </summary>
        public virtual void edit_TextChanged(object sender, EventArgs e) => UiHelper.UpdateSettingsFromEditControl((EditControl)sender, this.SettingsManager);

        public virtual void CheckBox_CheckedChanged(object sender, EventArgs e) => UiHelper.UpdateSettingsFromCheckBox((CheckBox)sender, this.SettingsManager);

        public virtual void dateTimePicker_ValueChanged(object sender, EventArgs e) => UiHelper.UpdateSettingsFromDateTimePicker((DateTimePicker)sender, this.SettingsManager);

        public virtual void timePicker_ValueChanged(object sender, EventArgs e) => UiHelper.UpdateSettingsFromTimePicker((TimePicker)sender, this.SettingsManager);

        public virtual void combo_SelectedIndexChanged(object sender, EventArgs e) => UiHelper.UpdateSettingsFromComboBox((ComboBox)sender, this.SettingsManager);

        public virtual void radioButton_CheckedChanged(object sender, EventArgs e) => UiHelper.UpdateSettingsFromRadioButton((RadioButton)sender, this.SettingsManager);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion Component Designer generated code

        private IContainer components;
    }
}
