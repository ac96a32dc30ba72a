/*
 * Loads the application's saved settings and makes sure both string lists exist; the flag toggle
 * and the port-list getter use the settings object cached here, so Initialize must run first.
 */
using System.Collections.Specialized;
using BELTAVEL.Communications;

namespace GalviTix
{
    public class AppSettings : IPortSettings
    {
        private Properties.Settings settings;
        public void Initialize()
        {
            // need to upgrade settings?
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                // Clearing the flag and saving right away means the upgrade runs once per new
                // version, not on every start.
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }

            // Initialize all settings to their saved values 
            this.settings = Properties.Settings.Default;

            // The lists stay null until something is saved into them, so empty ones are created
            // here and callers always get a collection.
            if (this.settings.MostRecentlyUsedPorts == null)
            {
                settings.MostRecentlyUsedPorts = new StringCollection();
            }

            if (this.settings.CommandHistory == null)
            {
                settings.CommandHistory = new StringCollection();
            }
        }

        public void UpdateMRUFlag()
        {
            // The flag changes only in memory, since nothing here calls Save.
            settings.MRUP_flag = !settings.MRUP_flag;
        }

        public StringCollection GetMostRecentlyUsedPorts()
        {
            // Returns the stored collection itself, so changes the caller makes go into the
            // settings.
            return settings.MostRecentlyUsedPorts;
        }
    }
}
