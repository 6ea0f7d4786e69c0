namespace Locales
{
    /// <summary>
    /// String resources by key from the [Default] section of the language files. A program that
    /// has set no culture before its first call gets the installed one.
    /// </summary>
    public static class SR
    {
        static SR()
        {
            if (LanguageResources._isFirstLoad)
                LanguageResources.UseDefauleCulture();
        }

        public static string GetString(string name)
        {
            return LanguageResources.GetString(name);
        }
    }
}
