using System;
using System.Collections.Generic;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data
{
    /// <summary>
    /// List of settings with lookup, validated input and change notification.
    /// </summary>
    public class SettingsManager
    {
        public SettingsManager()
        {
            Settings = new List<Setting>();
            Validator = new Validator();
        }

        /// <summary>
        /// Raised after the settings changed.
        /// </summary>
        public event Action DataChange;

        /// <summary>
        /// All settings of this manager.
        /// </summary>
        public List<Setting> Settings { get; private set; }

        /// <summary>
        /// Input and dependent errors of the settings.
        /// </summary>
        public Validator Validator { get; private set; }

        /// <summary>
        /// ADCP the settings are for.
        /// </summary>
        public virtual Adcp Adcp { get; set; }

        /// <summary>
        /// Returns the setting with the given id, or null if there is none.
        /// </summary>
        public Setting GetSettingById(SettingId id)
        {
            return Settings.Find(s => s.Id == id);
        }

        /// <summary>
        /// Gets the value of a setting in base units. Returns false if the setting does not exist.
        /// </summary>
        public bool GetSettingValue(SettingId id, ref double value)
        {
            Setting setting = GetSettingById(id);
            if (setting == null)
                return false;
            value = setting.Value;
            return true;
        }

        /// <summary>
        /// Gets the text of a setting. Returns false if the setting does not exist.
        /// </summary>
        public bool GetSettingString(SettingId id, ref string value)
        {
            Setting setting = GetSettingById(id);
            if (setting == null)
                return false;
            if (setting.ObjType != null && setting.ObjType.IsEnum && Enum.IsDefined(setting.ObjType, (int)setting.Value))
                value = Enum.GetName(setting.ObjType, (int)setting.Value);
            else
                value = setting.ValueString;
            return true;
        }

        /// <summary>
        /// Gets the units of a setting; settings shown as text give UnitsType.Enumerated.
        /// Returns false if the setting does not exist.
        /// </summary>
        public bool GetSettingUnits(SettingId id, ref UnitsType units)
        {
            Setting setting = GetSettingById(id);
            if (setting == null)
                return false;
            if (setting.ObjType != null && (setting.ObjType == typeof(string) || setting.ObjType.IsEnum))
                units = UnitsType.Enumerated;
            else
                units = setting.BaseUnit;
            return true;
        }

        /// <summary>
        /// Puts a value entered in display units. Returns false if it is invalid.
        /// </summary>
        public bool PutSettingValue(SettingId id, string text)
        {
            Setting setting = GetSettingById(id);
            if (setting == null)
                return false;
            return PutSettingValue(setting, text);
        }

        /// <summary>
        /// Puts a value entered in display units. An invalid value is not stored and is marked
        /// as an error. Returns false if it is invalid.
        /// </summary>
        public bool PutSettingValue(Setting setting, string text)
        {
            if (setting == null)
                return false;
            bool valid = Validator.ValidateInput(setting, text, true);
            Validator.ClearDependentErrors();
            VerifyDependentParameters();
            OnDataChange();
            return valid;
        }

        /// <summary>
        /// Raises DataChange.
        /// </summary>
        public void OnDataChange()
        {
            DataChange?.Invoke();
        }

        /// <summary>
        /// Copies the limits to a setting; with withDefault also its default, which becomes its value.
        /// </summary>
        protected void UpdateSettingLimits(SettingId id, Limits limits, bool withDefault)
        {
            Setting setting = GetSettingById(id);
            if (setting == null || limits == null)
                return;
            setting.Limits.Min = limits.Min;
            setting.Limits.Max = limits.Max;
            if (withDefault)
            {
                setting.Limits.Default = limits.Default;
                setting.Value = limits.Default;
            }
        }

        /// <summary>
        /// Verifies settings that depend on other settings.
        /// </summary>
        protected virtual void VerifyDependentParameters()
        {
        }
    }
}
