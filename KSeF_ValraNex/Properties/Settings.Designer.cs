namespace KSeF_ValraNex.Properties
{
    /// <summary>
    /// User settings: the place and size of the positions window (Form_PozycjeDokumentu).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point FormPozycje_Start
        {
            get { return ((global::System.Drawing.Point)(this["FormPozycje_Start"])); }
            set { this["FormPozycje_Start"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size FormPozycje_Size
        {
            get { return ((global::System.Drawing.Size)(this["FormPozycje_Size"])); }
            set { this["FormPozycje_Size"] = value; }
        }
    }
}
