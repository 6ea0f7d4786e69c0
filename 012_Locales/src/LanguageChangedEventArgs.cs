using System;

namespace Locales
{
    /// <summary>
    /// Raised by LanguageResources once the texts of a culture have been merged.
    /// </summary>
    public class LanguageChangedEventArgs : EventArgs
    {
        public LanguageChangedEventArgs(string cultureName)
        {
            CultureName = cultureName;
        }

        /// <summary>
        /// The culture that was asked for, even when its file was missing and the Chinese one was used.
        /// </summary>
        public string CultureName { get; private set; }

        /// <summary>
        /// True while the culture of this event is the one in use.
        /// </summary>
        public bool Success
        {
            get { return CultureName == LanguageResources.GetCultureName(); }
        }
    }
}
