/// <summary>
/// Its static constructor runs q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.CycVm4iFU once, before the
/// type is first used.
/// </summary>
internal class ModuleLoader
{
	static ModuleLoader()
	{
        q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.CycVm4iFU();
	}
}
