// Stand-in for the WPS office-core interop enums that 003 WpsUtils sets on the COM application.
namespace Office
{
    public enum MsoAutomationSecurity { msoAutomationSecurityForceDisable = 3 }

    public enum MsoFeatureInstall { msoFeatureInstallNone = 0 }
}
