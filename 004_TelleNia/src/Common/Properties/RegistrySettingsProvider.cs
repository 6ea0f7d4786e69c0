using System.Collections.Specialized;
using System.Configuration;
using Microsoft.Win32;

namespace TelleNia.Common.Properties
{
    /// <summary>
    /// Keeps CommonSettings as values of the key HKCU\Software\&lt;application name&gt;; a setting
    /// that was never saved takes its default value.
    /// </summary>
    internal class RegistrySettingsProvider : SettingsProvider
    {
        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            ApplicationName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            base.Initialize(string.IsNullOrEmpty(name) ? "RegistrySettingsProvider" : name, config);
        }

        private RegistryKey OpenKey()
        {
            return Registry.CurrentUser.CreateSubKey(@"Software\" + ApplicationName);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var values = new SettingsPropertyValueCollection();
            using (var key = OpenKey())
            {
                foreach (SettingsProperty property in collection)
                {
                    var value = new SettingsPropertyValue(property);
                    var saved = key.GetValue(property.Name) as string;
                    if (saved != null)
                        value.SerializedValue = saved;
                    value.IsDirty = false;
                    values.Add(value);
                }
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            using (var key = OpenKey())
            {
                foreach (SettingsPropertyValue value in collection)
                {
                    if (value.IsDirty && value.SerializedValue != null)
                        key.SetValue(value.Name, value.SerializedValue.ToString());
                }
            }
        }
    }
}
