namespace TelleNia.Plugin.Shared
{
    using System;
    using System.Reflection;
    using Microsoft.Win32;
    using TelleNia.Plugin.Shared.Properties;

    /// <summary>
    /// Encapsulates data about the current plugin
    /// </summary>
    public partial class PluginInformation
    {
        private readonly Version currentVersion;
        private readonly string informationalVersion;
        private readonly Settings settings;

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static readonly PluginInformation Instance = new PluginInformation();

        /// <summary>
        /// Lets callers supply the version, informational version and settings directly; the
        /// private constructor feeds in values from the executing assembly and the default
        /// settings.
        /// </summary>
        internal PluginInformation(Version currentVersion, string informationalVersion, Settings settings)
        {
            this.currentVersion = currentVersion;
            this.informationalVersion = informationalVersion;
            this.settings = settings;
        }

        private PluginInformation()
            : this(GetDefaultCurrentVersion(), GetDefaultInformationalVersion(), Settings.Default)
        {
        }

        /// <summary>
        /// Gets the current plugin version
        /// </summary>
        public Version CurrentVersion
        {
            get { return this.currentVersion; }
        }

        /// <summary>
        /// Gets or sets the last plugin version to have been run
        /// </summary>
        public Version LastPluginVersion
        {
            get
            {
                // A missing setting comes back as null, meaning no version has been recorded yet.
                // A stored string that is not a valid version makes the Version constructor throw.
                String version = settings.LastPluginVersion;
                return version == null ? null : new Version(version);
            }
            set
            {
                // Assigning null clears the stored version, and Save writes the change at once so
                // it outlives this process.
                settings.LastPluginVersion = value == null ? null : value.ToString();
                settings.Save();
            }
        }

        /// <summary>
        /// Gets the full informational version
        /// </summary>
        public string InformationalVersion
        {
            get { return this.informationalVersion; }
        }

        private static Version GetDefaultCurrentVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        private static string GetDefaultInformationalVersion()
        {
            AssemblyInformationalVersionAttribute att = (AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyInformationalVersionAttribute));
            // GetCustomAttribute returns null when the assembly has no informational version
            // attribute, so this line then throws a NullReferenceException.
            return att.InformationalVersion;
        }

        /// <summary>
        /// This plugin and version combination has not been run before, or the plugin version has changed
        /// </summary>
        public bool HasUpgraded()
        {
            // When no version has been stored, LastPluginVersion is null, Equals returns false and
            // this reports an upgrade, so a first run counts as an upgrade.
            return !currentVersion.Equals(LastPluginVersion);
        }

        /// <summary>
        /// For plugins which do not use COM (i.e. installed ClickOnce, or XCopy) this will mark the version in the registry
        /// Click-Once plugins need this if they want to know whether they have been upgraded or not
        /// </summary>
        public void MarkVersionInRegistry()
        {
            string animalString = Bootstrap2.AssemblyBootstrap.GetString(26760);
            string plugin = Bootstrap2.AssemblyBootstrap.GetString(12514);

            var version = this.CurrentVersion;
            // The version is passed through a format string, so changing that format changes the
            // text stored in the registry value.
            string versionString = string.Format(Bootstrap2.AssemblyBootstrap.GetString(21874), version);
            var extensions = new[] { plugin };

            // Create v2 registry entries
            foreach (string extension in extensions)
            {
                // Create the main key
                var key = Registry.ClassesRoot.CreateSubKey(Bootstrap2.AssemblyBootstrap.GetString(26770) + animalString + extension);

                // add the correct values
                key.SetValue(null, animalString + extension);
                // The default value holds the ProgID text, while separate values hold the
                // formatted version string and the major and minor numbers as integers.
                key.SetValue(Bootstrap2.AssemblyBootstrap.GetString(26802), versionString);
                key.SetValue(Bootstrap2.AssemblyBootstrap.GetString(26830), (int)version.Major);
                key.SetValue(Bootstrap2.AssemblyBootstrap.GetString(26850), (int)version.Minor);

                // only add installdir if we can find it in one of HKCU or HKLM
                var installDir = Registry.CurrentUser.Name == Bootstrap2.AssemblyBootstrap.GetString(20096) ?
                    GetInstallDirFromHive(Bootstrap2.AssemblyBootstrap.GetString(26862)) :
                    GetInstallDirFromHive(Bootstrap2.AssemblyBootstrap.GetString(26890));

                // The install directory value is written only when a hive lookup finds one;
                // otherwise any earlier value under this key stays as it was.
                if (installDir != null)
                {
                    key.SetValue(Bootstrap2.AssemblyBootstrap.GetString(26902), installDir);
                }
            }
        }
    }
}
