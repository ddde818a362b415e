namespace program.Properties {

    internal sealed partial class Settings {

        /// <summary>
        /// Every setting is set again before saving: Mono's settings provider writes a setting that
        /// was not changed as an empty value, which would blank it at the next start.
        /// </summary>
        public override void Save() {
            foreach (global::System.Configuration.SettingsProperty p in Properties) {
                this[p.Name] = this[p.Name];
            }
            base.Save();
        }
    }
}
