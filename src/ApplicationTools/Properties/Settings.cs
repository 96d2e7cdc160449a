namespace ApplicationTools.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The filter view a new EntityFilterControl opens on while the session has none chosen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Project Tree")]
        public string EntityFilterControl_BaseView {
            get {
                return ((string)(this["EntityFilterControl_BaseView"]));
            }
            set {
                this["EntityFilterControl_BaseView"] = value;
            }
        }
    }
}
