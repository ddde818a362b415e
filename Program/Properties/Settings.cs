using System.ComponentModel;
using System.Configuration;

namespace Program.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            SettingsSaving += zapisywanieUstawien;
        }

        // Mono writes a setting still at its default as an empty value, so after the first Save() the next start
        // would read "" (an empty connection string): every setting is assigned its own value before saving.
        private void zapisywanieUstawien(object sender, CancelEventArgs e)
        {
            foreach (SettingsProperty p in Properties)
            {
                this[p.Name] = this[p.Name];
            }
        }
    }
}
