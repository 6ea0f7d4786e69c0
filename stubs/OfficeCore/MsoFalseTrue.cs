// Stand-in for the Office core interop type Microsoft.Office.Core.MsoFalseTrue, which the
// plugin's Utilities.IsSet names; Office itself is a COM host this machine lacks.
namespace Microsoft.Office.Core
{
    public enum MsoFalseTrue
    {
        msoFalse = 0,
        msoTrue = -1
    }
}
