// Stand-in for the obfuscator runtime's string table (Bootstrap2.AssemblyBootstrap) that some
// classes of TelleNia.Common call. The table's text is not available: every lookup answers an
// empty string, and nothing here decodes or guesses the hidden strings.
namespace Bootstrap2
{
    public static class AssemblyBootstrap
    {
        public static string GetString(int id)
        {
            return string.Empty;
        }
    }
}
