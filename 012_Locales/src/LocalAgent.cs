using System;

namespace Locales
{
    /// <summary>
    /// The language texts and their change event as one shared object, for controls that subscribe.
    /// </summary>
    public class LocalAgent
    {
        private static readonly LocalAgent _instance = new LocalAgent();

        public static LocalAgent Instance
        {
            get { return _instance; }
        }

        private LocalAgent()
        {
        }

        public event EventHandler<LanguageChangedEventArgs> LanguageChanged
        {
            add { LanguageResources.Instance.LanguageChanged += value; }
            remove { LanguageResources.Instance.LanguageChanged -= value; }
        }

        public string GetString(string name)
        {
            return SR.GetString(name);
        }
    }
}
