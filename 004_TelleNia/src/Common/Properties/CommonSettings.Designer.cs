namespace TelleNia.Common.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(RegistrySettingsProvider))]
    internal sealed class CommonSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static CommonSettings defaultInstance = ((CommonSettings)(global::System.Configuration.SettingsBase.Synchronized(new CommonSettings())));
        
        public static CommonSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Guid InstanceGuid {
            get {
                return ((global::System.Guid)(this["InstanceGuid"]));
            }
            set {
                this["InstanceGuid"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProductionBuildOverride {
            get {
                return ((bool)(this["ProductionBuildOverride"]));
            }
            set {
                this["ProductionBuildOverride"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.3")]
        public double CrashReportThrottlePercentage {
            get {
                return ((double)(this["CrashReportThrottlePercentage"]));
            }
            set {
                this["CrashReportThrottlePercentage"] = value;
            }
        }

        public global::System.Guid GetOrCreateInstanceGuid() {
            global::System.Guid guid = InstanceGuid;
            if (guid == global::System.Guid.Empty) {
                guid = global::System.Guid.NewGuid();
                InstanceGuid = guid;
                Save();
            }
            return guid;
        }
    }
}
