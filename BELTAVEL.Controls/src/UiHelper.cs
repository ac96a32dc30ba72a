/*
 * Binds Windows Forms controls to entries in a SettingsManager, using each control's Tag as the
 * SettingId key. The Update... methods read settings into the direct children of a container:
 * numbers are converted to the current units system and shown with three decimals, drop-downs and
 * radio buttons take a stored index, and pickers take an OLE Automation date. The
 * UpdateSettingsFrom... methods write one edited control back as a string, and several of them
 * keep the control's error flag in step with the validator. Other helpers check or restore
 * defaults and report errors over a container's children, and the rest clone controls, do
 * rectangle math, pump a UI delay and format a value with its units.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using BELTAVEL.Controls.Common;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Controls
{
    /// <summary>
    /// Contains commonly used methods called by Transect, ADCP Explorer and Field Deployment Monitor
    /// </summary>
    public static class UiHelper
    {
        /// <summary>
        /// Calls Control's protected SetStyle through reflection, so double buffering can be
        /// switched on any control without subclassing it; AllPaintingInWmPaint and
        /// OptimizedDoubleBuffer are set or cleared together.
        /// </summary>
        public static void DoubleBuffering(Control control, bool enable)
        {
            typeof(Control).GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, enable });
        }

        /// <summary>
        /// Updates controls with matching tag, can support dropdown list's, will support more
        /// controls in the future as needed
        /// </summary>
        /// <param name="control"></param>
        /// <param name="manager"></param>
        public static void UpdateAllControlsByTag(Control control, SettingsManager manager)
        {
            // Each call scans only the direct children of the control. Deeper nesting is reached
            // through UpdateChildControls or the FlowLayoutPanel pass. A non-empty Tag must hold a
            // SettingId, except that radio buttons may also hold an Adcp.SystemId.
            UpdateLabelValuesByTag(control, manager);
            UpdateTextBoxValuesByTag(control, manager);
            UpdateCheckBoxValuesByTag(control, manager);
            UpdateComboBoxValuesByTag(control, manager);
            UpdateDateTimePickerValuesByTag(control, manager);
            UpdateValueUnitsControlsByTag(control, manager);
            UpdateRadioButtonValuesByTag(control, manager);
            UpdateFlowLayoutPanelControls(control, manager);
            UpdateTimePickerValuesByTag(control, manager);
        }

        #region Update controls

        public static void UpdateLabelValueByTag(Label label, SettingsManager manager)
        {
            if (label.Tag == null)
                return;
            double value = 0;
            UnitsType units = UnitsType.Enumerated;
            // The units are read first to choose a path: enumerated settings are shown as their
            // stored string, and all others as a converted number.
            manager.GetSettingUnits((SettingId)label.Tag, ref units);
            string strValue = "";
            if (units != UnitsType.Enumerated)
            {
                if (!manager.GetSettingValue((SettingId)label.Tag, ref value))
                    return;
                manager.GetSettingUnits((SettingId)label.Tag, ref units);
                // Converts the stored value into the active units system before formatting, so the
                // label shows the same figure as the edit boxes.
                value = Units.GetValue(value, units);
                string editFormat = Units.UnitsSystem == UnitsSystemType.English ? "0.000" : "0.000";
                strValue = EditControl.FormatToString(value, editFormat);
            }
            else
            {
                manager.GetSettingString((SettingId)label.Tag, ref strValue);
            }
            label.Text = strValue;
        }

        public static void UpdateLabelValuesByTag(Control control, SettingsManager manager)
        {
            var labels = control.Controls.OfType<Label>();
            foreach (var label in labels)
            {
                UpdateLabelValueByTag(label, manager);
            }
        }

        public static void UpdateValueUnitsControlByTag(ValueUnitsControl ctrl, SettingsManager manager)
        {
            if (ctrl.Tag == null)
                return;
            double value = 0;
            UnitsType units = UnitsType.Enumerated;
            // If the setting is not found, both the value and the units text keep their previous
            // contents.
            if (!manager.GetSettingValue((SettingId)ctrl.Tag, ref value))
                return;
            manager.GetSettingUnits((SettingId)ctrl.Tag, ref units);
            value = Units.GetValue(value, units);
            string editFormat = Units.UnitsSystem == UnitsSystemType.English ? "0.000" : "0.000";
            ctrl.textValue = EditControl.FormatToString(value, editFormat);
            // The units abbreviation is taken from the same units type used for the conversion, so
            // the number and its label always match.
            ctrl.textUnits = Units.GetAbbrUnitsString(units);
        }

        public static void UpdateValueUnitsControlsByTag(Control control, SettingsManager manager)
        {
            var ctrls = control.Controls.OfType<ValueUnitsControl>();
            foreach (var ctrl in ctrls)
            {
                UpdateValueUnitsControlByTag(ctrl, manager);
            }
        }
        public static void UpdateFlowLayoutPanelControls(Control control, SettingsManager manager)
        {
            // Refreshes controls nested one level below each FlowLayoutPanel item, because each
            // call scans the Controls of flControl, not of the panel. Labels, radio buttons and
            // ValueUnitsControls at that depth are not refreshed here.
            var flowLayouts = control.Controls.OfType<FlowLayoutPanel>();
            foreach(var fl in flowLayouts)
            {
                foreach(var flControl in fl.Controls)
                {
                    UpdateTextBoxValuesByTag((Control)flControl, manager);
                    UpdateCheckBoxValuesByTag((Control)flControl, manager);
                    UpdateComboBoxValuesByTag((Control)flControl, manager);
                    UpdateDateTimePickerValuesByTag((Control)flControl, manager);
                    UpdateTimePickerValuesByTag((Control)flControl, manager);
                }
            }
        }

        public static void UpdateTextBoxValueByTag(EditControl editControl, SettingsManager manager)
        {
            if (manager == null)
                return;
            string strValue = "";
            if (editControl.Tag == null || editControl.Tag.ToString() == string.Empty)
                return;
            // An unknown setting leaves the text box untouched. For enumerated settings, the
            // string fetched here is the text that is displayed.
            if (!manager.GetSettingString((SettingId)editControl.Tag, ref strValue))
                return;
            UnitsType units = UnitsType.Enumerated;
            manager.GetSettingUnits((SettingId)editControl.Tag, ref units);
            if (units != UnitsType.Enumerated)
            {
                Setting setting = manager.GetSettingById((SettingId)editControl.Tag);
                double value = setting.Value;
                // Only in the English system, a stored value sitting exactly on its Min or Max has
                // its converted figure moved 0.001 inward. For example, a converted Max of 10.0 is
                // shown as "9.999" instead of "10.000".
                if (Units.UnitsSystem == UnitsSystemType.English)
                {
                    double origValue = value;
                    value = Units.GetValue(value, units);
                    if (origValue == setting.Limits.Min)
                        value += 0.001;
                    if (origValue == setting.Limits.Max)
                        value -= 0.001;
                }
                string format = Units.UnitsSystem == UnitsSystemType.English ? "0.000" : "0.000";
                strValue = EditControl.FormatToString(value, format);
            }
            if (editControl != null)
            {
                EditControl textbox = editControl;
                var length = textbox.Text.Length;
                // Text of one character or less gives an empty last character, so it is always
                // open to replacement.
                string lastCharacber = length > 1 ? textbox.Text[length - 1].ToString() : string.Empty;
                // The error flag is refreshed on every call. The text is replaced only when the
                // setting is valid, so text the validator rejects stays visible for the user to
                // correct.
                textbox.Error = manager.Validator.HasSettingError((SettingId)editControl.Tag);
                if (!textbox.Error)
                {
                    // Leaves the text alone while it ends in a decimal separator, so a user typing
                    // "12." does not have the box reset to "12.000" in the middle of an entry.
                    if (lastCharacber != "." && lastCharacber != ",")
                    {
                        textbox.Text = strValue;
                    }
                }

            }
        }

        public static void UpdateTextBoxValuesByTag(Control control, SettingsManager manager)
        {
            var textboxes = control.Controls.OfType<EditControl>();
            foreach (var textbox in textboxes)
            {
                UpdateTextBoxValueByTag(textbox, manager);
            }
        }

        /// <summary>
        /// Recurses depth first into every child that has children of its own, then refreshes this
        /// control's direct children. Every level of a nested form is therefore refreshed, with the
        /// innermost levels first.
        /// </summary>
        public static void UpdateChildControls(Control control, SettingsManager manager)
        {
            foreach (Control childControl in control.Controls.OfType<Control>())
            {
                if (childControl.Controls.Count > 0)
                {
                    UpdateChildControls(childControl, manager);
                }
            }
            UpdateAllControlsByTag(control, manager);
        }

        public static void UpdateCheckBoxValuesByTag(Control control, SettingsManager manager)
        {
            var checkBoxCtrls = control.Controls.OfType<CheckBox>();
            foreach (var checkBox in checkBoxCtrls)
            {
                if (checkBox.Tag != null && checkBox.Tag.ToString() != string.Empty)
                {
                    double value = 0;
                    if (manager.GetSettingValue((SettingId)checkBox.Tag, ref value))
                    {
                        // Any non-zero stored value checks the box, and 0 clears it.
                        checkBox.Checked = Convert.ToBoolean(value);
                    }
                }
            }
        }

        public static void UpdateComboBoxValuesByTag(Control control, SettingsManager manager)
        {

            var comboBoxCtrls = control.Controls.OfType<ComboBox>();
            foreach (var comboBox in comboBoxCtrls)
            {
                if (comboBox.Tag != null && comboBox.Tag.ToString() != string.Empty)
                {
                    double value = 0;
                    if (manager.GetSettingValue((SettingId)comboBox.Tag, ref value))
                    {
                        // Convert.ToInt32 rounds to the nearest integer and sends halves to the
                        // even number, so a stored 2.5 selects index 2. Values at or past
                        // Items.Count leave the current selection as it is.
                        int valueInt = Convert.ToInt32(value);
                        if (valueInt < comboBox.Items.Count)
                            comboBox.SelectedIndex = valueInt;
                    }
                }
            }
        }

        public static void UpdateDateTimePickerValuesByTag(Control control, SettingsManager manager)
        {
            var dateTimePickerCtrls = control.Controls.OfType<DateTimePicker>();
            foreach (var dateTimePicker in dateTimePickerCtrls)
            {
                double value = 0;
                // The value read here only confirms that the setting exists; the date itself is
                // taken from setting.Value below.
                if (dateTimePicker.Tag != null && manager.GetSettingValue((SettingId)dateTimePicker.Tag, ref value))
                {
                    var id = (SettingId)dateTimePicker.Tag;
                    var setting = manager.GetSettingById(id);
                    try
                    {

                        // FromOADate and the picker's Value setter both throw on dates outside
                        // their ranges. The empty catch keeps the picker's previous date in that
                        // case, and the border colour is still updated.
                        DateTime valueDateTime = DateTime.FromOADate(setting.Value);
                        dateTimePicker.Value = valueDateTime;
                    }
                    catch (Exception)
                    {
                    }

                    var customDateTimePickerWithBorder = dateTimePicker as DateTimePickerWithBorder;

                    if (customDateTimePickerWithBorder != null)
                    {
                        var hasSetError = manager.Validator.HasSettingError(id);
                        // Only DateTimePickerWithBorder shows validation state; a plain
                        // DateTimePicker gets its date but no red border.
                        customDateTimePickerWithBorder.BorderColor = hasSetError ? Color.Red : SystemColors.Control;
                    }
                }
            }
        }

        public static void UpdateTimePickerValuesByTag(Control control, SettingsManager manager)
        {
            var timePickerCtrls = control.Controls.OfType<TimePicker>();
            foreach (var timePicker in timePickerCtrls)
            {
                double value = 0;
                if (timePicker.Tag != null && manager.GetSettingValue((SettingId)timePicker.Tag, ref value))
                {
                    var id = (SettingId)timePicker.Tag;
                    var setting = manager.GetSettingById(id);
                    try
                    {

                        // Follows the same OLE Automation date conversion and the same
                        // ignore-on-failure rule as the DateTimePicker pass above.
                        DateTime valueDateTime = DateTime.FromOADate(setting.Value);
                        timePicker.Value = valueDateTime;
                    }
                    catch (Exception)
                    {
                    }

                    var customTimePicker = timePicker as TimePicker;

                    if (timePicker != null)
                    {
                        var hasSetError = manager.Validator.HasSettingError(id);
                        customTimePicker.BorderColor = hasSetError ? Color.Red : SystemColors.Control;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the position of the button among the RadioButton siblings, in the order of the
        /// parent's Controls collection; other control types are skipped. For example, in a group
        /// of three buttons, the second one gives 1. A button that is not found gives the total
        /// number of radio buttons.
        /// </summary>
        public static int GetRadioButtonIndex(RadioButton radioButton)
        {
            var count = 0;
            var radioButtons = radioButton.Parent.Controls.OfType<RadioButton>();
            foreach (var checkedRadioButton in radioButtons)
            {
                if (checkedRadioButton == radioButton)
                {
                    return count;
                }

                count++;
            }

            return count;
        }


        public static void UpdateRadioButtonValuesByTag(Control control, SettingsManager manager)
        {
            var radioButtons = control.Controls.OfType<RadioButton>();
            foreach (var radioButton in radioButtons)
            {
                double value = 0;
                if (radioButton.Tag != null && radioButton.Tag.ToString() != string.Empty)
                {
                    // Radio buttons keyed by SettingId store an index. The stored value must match
                    // this button's sibling position for it to be checked, so the order of the
                    // buttons in the parent defines the meaning of each value.
                    if (radioButton.Tag is SettingId)
                    {
                        if (manager.GetSettingValue((SettingId)radioButton.Tag, ref value))
                        {
                            
                            var index = GetRadioButtonIndex(radioButton);
                            radioButton.Checked = index == Convert.ToInt32(value);
                        }
                    }
                    else if (radioButton.Tag is Adcp.SystemId)
                    {
                        // SystemId tags require the manager to be a Deployment, or the cast
                        // throws. A button is checked only when the deployment has an ADCP whose
                        // Id equals the tag.
                        var adcp = ((Deployment)manager).Adcp;
                        var adcpId = ((Adcp.SystemId)radioButton.Tag);
                        radioButton.Checked = adcp != null && adcp.Id == adcpId;
                    }
                }
            }
        }

        public static void UpdateAllErrorsByTag(Control control, SettingsManager manager)
        {
            UpdateTextBoxErrorsByTag(control, manager);
        }

        public static void UpdateTextBoxErrorsByTag(Control control, SettingsManager manager)
        {
            var textboxes = control.Controls.OfType<EditControl>();
            foreach (var textbox in textboxes)
            {
                // Only refreshes the error flags and never the text, so it is cheap to call after
                // validation without disturbing what the user is typing.
                if (textbox != null && textbox.Tag != null && textbox.Tag.ToString() != string.Empty)
                {
                    textbox.Error = manager.Validator.HasSettingError((SettingId)textbox.Tag);
                }
            }

            var editUnitLabels = control.Controls.OfType<EditUnitLabelControl>();
            foreach (var editUnitLabel in editUnitLabels)
            {
                // An EditUnitLabelControl is checked through its inner EditControl, whose Tag
                // holds the setting key.
                if (editUnitLabel != null && editUnitLabel.EditControl.Tag != null && editUnitLabel.EditControl.Tag.ToString() != string.Empty)
                {
                    editUnitLabel.EditControl.Error = manager.Validator.HasSettingError((SettingId)editUnitLabel.EditControl.Tag);
                }
            }
        }
        
        public static void UpdateCheckboxStatus(CheckBox checkBox, bool enabled, SettingsManager manager)
        {
            double value = 0;
            // When the setting is not found, neither the check state nor the Enabled state is
            // changed.
            if (!manager.GetSettingValue((SettingId)checkBox.Tag, ref value)) 
                return;
            checkBox.Checked = Convert.ToBoolean(value);
            checkBox.Enabled = enabled;
        }

        #endregion
        #region Update settings

        public static void UpdateSettingsFromCheckBox(CheckBox checkBox, SettingsManager manager)
        {
            if (checkBox.Tag.ToString() == string.Empty)
                return;
            // Writes a checked box as "1" and an unchecked box as "0", which the read path turns
            // back into Checked through Convert.ToBoolean.
            manager.PutSettingValue((SettingId)checkBox.Tag, Convert.ToDouble(checkBox.Checked).ToString());
        }

        public static void UpdateSettingsFromEditControl(EditControl editControl, SettingsManager manager)
        {
            
            if (editControl.Tag == null || editControl.Tag.ToString() == string.Empty || manager == null)
                return;
            
            // The manager's success result drives the error flag, so text that the manager rejects
            // is marked as an error at once.
            bool success = manager.PutSettingValue((SettingId)editControl.Tag, editControl.Text);
            editControl.Error = !success;
        }

        public static void UpdateSettingsFromComboBox(ComboBox comboBox, SettingsManager manager)
        {
            if (comboBox.Tag == null || comboBox.Tag.ToString() == string.Empty)
                return;
            // Stores the selected index as a string. With nothing selected, this writes "-1".
            manager.PutSettingValue((SettingId)comboBox.Tag, comboBox.SelectedIndex.ToString());
        }

        public static void UpdateSettingsFromDateTimePicker(DateTimePicker dateTimePicker, SettingsManager manager)
        {
            if (dateTimePicker.Tag.ToString() == string.Empty)
                return;
            DateTime dt = dateTimePicker.Value;
            // Stored as an OLE Automation date, which is the same form that
            // UpdateDateTimePickerValuesByTag reads back with FromOADate.
            double time = dt.ToOADate();
            manager.PutSettingValue((SettingId)dateTimePicker.Tag, time.ToString());
        }

        public static void UpdateSettingsFromTimePicker(TimePicker dateTimePicker, SettingsManager manager)
        {
            if (dateTimePicker.Tag.ToString() == string.Empty)
                return;
            DateTime dt = dateTimePicker.Value;
            double time = dt.ToOADate();
            manager.PutSettingValue((SettingId)dateTimePicker.Tag, time.ToString());
        }


        public static void UpdateSettingsFromRadioButton(RadioButton radioButton, SettingsManager manager)
        {
            if (radioButton.Tag == null || radioButton.Tag.ToString() == string.Empty)
                return;
            // Only the checked button writes its index, so the unchecked button's CheckedChanged
            // in the same group change does not overwrite the value.
            if (radioButton.Checked)
            {
                var index = GetRadioButtonIndex(radioButton);
                manager.PutSettingValue((SettingId)radioButton.Tag, index.ToString());
            }
        }

        /// <summary>
        /// Tests if all controls with a tag are set to default values, returns true if controls
        /// are do not have a tag.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="settingsManager"></param>
        /// <returns></returns>
        public static bool AllControlsHaveDefaultValues(Control control, SettingsManager settingsManager)
        {
            // Scans direct children only and compares each value with its default for exact double
            // equality. Every tagged child must hold a SettingId, and a container with no tagged
            // children counts as all-default.
            var childControls = control.Controls.OfType<Control>();
            foreach (var childControl in childControls)
            {
                if (childControl.Tag != null && childControl.Tag.ToString() != string.Empty)
                {
                    var setting = settingsManager.GetSettingById((SettingId)childControl.Tag);
                    if (setting.Value != setting.Limits.Default)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets all controls with a tag to their default values in the settings manager.
        /// If a control does not have a tag, no change is made. Returns true
        /// if all settings where successfully changed.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="settingsManager"></param>
        /// <returns></returns>
        public static bool UpdateAllControlsToDefaultValues(Control control, SettingsManager settingsManager)
        {
            var childControls = control.Controls.OfType<Control>();
            foreach (var childControl in childControls)
            {
                if (childControl.Tag != null && childControl.Tag.ToString() != string.Empty)
                {
                    var setting = settingsManager.GetSettingById((SettingId)childControl.Tag);
                    // Assigns the default straight to Setting.Value rather than going through
                    // PutSettingValue, so no string parsing or success result is involved. This is
                    // why the method returns true unconditionally.
                    setting.Value = setting.Limits.Default;
                }
            }
            // The controls must be refreshed after every value is reset, and OnDataChange is
            // raised once at the end instead of once per setting.
            UpdateAllControlsByTag(control, settingsManager);
            settingsManager.OnDataChange();
            return true;
        }

        #endregion

        public static bool ControlsHaveErrors(Control control, SettingsManager settingsManager)
        {
            var childControls = control.Controls.OfType<Control>();
            foreach (var childControl in childControls)
            {
                if (childControl.Tag != null && childControl.Tag.ToString() != string.Empty)
                {
                    // Returns at the first tagged direct child whose setting has a validation
                    // error; nested containers are not searched.
                    if (settingsManager.Validator.HasSettingError((SettingId)childControl.Tag))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static T Clone<T>(this T controlToClone)
            where T : Control
        {
            // Copies every writable public instance property from the source onto a new instance
            // made with T's parameterless constructor. Reference values such as Tag are shared,
            // not duplicated. Setting Parent also adds the clone to the same parent as the source.
            PropertyInfo[] controlProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            T instance = Activator.CreateInstance<T>();

            foreach (PropertyInfo propInfo in controlProperties)
            {
                if (propInfo.CanWrite)
                {
                    // WindowTarget is left out of the copy, so the new control keeps its own.
                    if (propInfo.Name != "WindowTarget")
                        propInfo.SetValue(instance, propInfo.GetValue(controlToClone, null), null);
                }
            }

            return instance;
        }

        public static PointF GetRectangleCenter(RectangleF rect)
        {
            return new PointF(rect.Left + rect.Width / 2f, rect.Top + rect.Height / 2f);
        }

        public static PointF GetRectangleCenter(Rectangle rect)
        {
            // For example, Rectangle(10, 20, 30, 40) gives the centre point (25, 40).
            return new PointF(rect.Left + .5f * rect.Width, rect.Top + .5f * rect.Height);
        }

        public static RectangleF NormalizeRectangle(RectangleF rect)
        {
            // Moves the origin by the negative extent and makes that extent positive. For example,
            // X = 50 with Width = -20 becomes X = 30 with Width = 20, so the same area is now
            // described from its top-left corner.
            if (rect.Width < 0)
            {
                rect.X = rect.X + rect.Width;
                rect.Width = Math.Abs(rect.Width);
            }
            if (rect.Height < 0)
            {
                rect.Y = rect.Y + rect.Height;
                rect.Height = Math.Abs(rect.Height);
            }
            return rect;
        }

        public static void DelayUI(int milliseconds)
        {
            DateTime StartTime = DateTime.Now;

            bool keepLooping = true;

            // This is a busy loop that calls DoEvents on each pass. The UI stays responsive, but
            // event handlers, including ones that call back into this class, can run during the
            // delay.
            while (keepLooping == true)
            {
                // keep UI active so we don't hang app
                Application.DoEvents();

                // The wait cursor is applied again on every pass because processing messages can
                // change the current cursor.
                Cursor.Current = Cursors.WaitCursor;

                if ((DateTime.Now - StartTime).TotalMilliseconds > milliseconds)
                {
                    keepLooping = false;
                }
            }

            // Ends with the arrow cursor, not with whatever cursor was showing before the delay.
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Returns the value and units of a given setting.
        /// </summary>
        /// <param name="settingsManager">SettingsManager</param>
        /// <param name="id">SettingId</param>
        /// <returns>value "units" as a string.</returns>
        public static string GetValueAndUnits(SettingsManager settingsManager, SettingId id)
        {
            double value = 0;

            UnitsType unitsType = UnitsType.Enumerated;
            // An unknown setting gives an empty string, not a zero value.
            if (!settingsManager.GetSettingValue(id, ref value)) return String.Empty;

            settingsManager.GetSettingUnits(id, ref unitsType);
            value = Units.GetValue(value, unitsType);
            string editFormat = Units.UnitsSystem == UnitsSystemType.English ? "0.000" : "0.000";
            string strValue = EditControl.FormatToString(value, editFormat);

            string strUnits = Units.GetAbbrUnitsString(unitsType);
            // The result is the value with three decimals, a space, and the units abbreviation,
            // for example "1.500" followed by " " and the abbreviation for the setting's units.
            return strValue + " " + strUnits;
        }
    }
}
