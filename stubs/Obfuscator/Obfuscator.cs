// Stand-in for the obfuscator runtime (closed helper shipped with the protected build): its start-up
// calls do nothing, and its string lookup returns an empty string. No hidden string is decoded here.
namespace q3uifC6dT931xg0UY6
{
    public static class KYJngMCOCJNSf8T7gH
    {
        public static void CycVm4iFU()
        {
        }

        public static string Ushn1vyok(int argIndex)
        {
            return "";
        }
    }
}

namespace hU4x3GePSuIEn9q1kR
{
    public static class Rul53eN1pQAkHhMgbS
    {
        public static void ma70aBPzgjicI()
        {
        }
    }
}
