/*
 * Binds a user control to shared settings data. Assigning a SettingsManager detaches from the
 * previous manager and clears the cached Setting. If the control's Tag holds a SettingId, it looks
 * that Setting up, subscribes to DataChange, and calls the refresh hook at once so subclasses show
 * current data straight away. The static helper walks a whole control tree and hands one manager
 * to every such control, nested ones included.
 */
using System.Windows.Forms;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Controls.Common
{
    public class BaseSettingsControl : UserControl
    {
        protected Setting _setting;
        protected SettingsManager _settingsManager;
        public SettingsManager SettingsManager
        {
            get { return _settingsManager; }
            set
            {
                if (_settingsManager != null)
                {
                    _settingsManager.DataChange -= _settingsManager_DataChange;
                }
                _setting = null;
                _settingsManager = value;
                if (value != null)
                {
                    // Tag must hold a SettingId or the cast throws; a null Tag leaves _setting
                    // null even though the control is still subscribed.
                    if (Tag != null)
                    {
                        SettingId id = (SettingId)Tag;
                        _setting = _settingsManager.GetSettingById(id);
                    }
                    _settingsManager.DataChange += _settingsManager_DataChange;
                    _settingsManager_DataChange();
                }
            }
        }

        protected virtual void _settingsManager_DataChange()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _settingsManager != null)
            {
                _settingsManager.DataChange -= _settingsManager_DataChange;
            }
            base.Dispose(disposing);
        }

        public static void SettingsManagerToAllChildren(SettingsManager settingsManager, Control control)
        {
            foreach (Control c in control.Controls)
            {
                if( c is BaseSettingsControl)
                    (c as BaseSettingsControl).SettingsManager = settingsManager;
                SettingsManagerToAllChildren(settingsManager, c);
            }
        }
    }
}
