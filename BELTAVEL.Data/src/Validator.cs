using System;
using System.Collections.Generic;
using System.Globalization;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data
{
    /// <summary>
    /// Validates setting values and keeps their errors.
    /// </summary>
    public class Validator
    {
        private readonly Dictionary<SettingId, string> _inputErrors = new Dictionary<SettingId, string>();
        private readonly Dictionary<SettingId, string> _dependentErrors = new Dictionary<SettingId, string>();

        /// <summary>
        /// All current errors by setting.
        /// </summary>
        public Dictionary<SettingId, string> Errors
        {
            get
            {
                var errors = new Dictionary<SettingId, string>(_inputErrors);
                foreach (var error in _dependentErrors)
                    errors[error.Key] = error.Value;
                return errors;
            }
        }

        /// <summary>
        /// Files an error for a setting, replacing an earlier one of the same kind.
        /// </summary>
        public void AddError(SettingId id, string message)
        {
            _dependentErrors[id] = message;
        }

        /// <summary>
        /// Removes every error of a setting.
        /// </summary>
        public void RemoveError(SettingId id)
        {
            _inputErrors.Remove(id);
            _dependentErrors.Remove(id);
        }

        /// <summary>
        /// Returns true if the setting has an error.
        /// </summary>
        public bool HasSettingError(SettingId id)
        {
            return _inputErrors.ContainsKey(id) || _dependentErrors.ContainsKey(id);
        }

        internal void ClearDependentErrors()
        {
            _dependentErrors.Clear();
        }

        /// <summary>
        /// Checks a value against the setting's type and limits and files or removes its error.
        /// With store the text is user input in display units: a valid value is converted to base
        /// units and stored, an invalid one is left out. Returns true if the value is valid.
        /// </summary>
        public bool ValidateInput(Setting setting, string valueText, bool store)
        {
            Type type = setting.ObjType;
            double value = 0;
            bool valid;

            if (type == typeof(string))
            {
                int length = (valueText ?? string.Empty).Length;
                valid = length >= setting.Limits.Min && length <= setting.Limits.Max;
            }
            else
            {
                valid = double.TryParse(valueText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value)
                    && !double.IsNaN(value) && !double.IsInfinity(value);
                if (valid && store)
                    value = Units.SetValue(value, setting.BaseUnit);
                if (valid && type != null && (type == typeof(bool) || type == typeof(int) || type == typeof(long) || type.IsEnum))
                    valid = value == Math.Round(value);
                if (valid)
                    valid = value >= setting.Limits.Min && value <= setting.Limits.Max;
            }

            setting.Valid = valid;
            if (!valid)
            {
                _inputErrors[setting.Id] = string.Format("{0} is invalid. Valid value is between {1} and {2}.", setting.Name,
                    FormatDouble(Units.GetValue(setting.Limits.Min, setting.BaseUnit), 3, true),
                    FormatDouble(Units.GetValue(setting.Limits.Max, setting.BaseUnit), 3, true));
                return false;
            }

            _inputErrors.Remove(setting.Id);
            if (store)
            {
                if (type == typeof(string))
                    setting.ValueString = valueText;
                else
                    setting.Value = value;
            }
            return true;
        }

        /// <summary>
        /// Formats a number with the given count of decimals; with trimZeros trailing zeros after
        /// the decimal point are dropped.
        /// </summary>
        public static string FormatDouble(double value, int decimals, bool trimZeros)
        {
            string text = value.ToString("F" + decimals, CultureInfo.CurrentCulture);
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (trimZeros && decimals > 0 && text.Contains(separator))
                text = text.TrimEnd('0').TrimEnd(separator.ToCharArray());
            return text;
        }
    }
}
