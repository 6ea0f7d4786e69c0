using System.Reflection;
using System.Windows.Forms;

namespace Locales
{
    /// <summary>
    /// Puts the texts of the current language on a form. The section is the form's class name and
    /// each entry the name of a control field ("$this" for the form's own title); controls without
    /// an entry keep their text.
    /// </summary>
    public static class LocalResources
    {
        /// <summary>
        /// As SR: a program that has set no culture before its first call gets the installed one.
        /// </summary>
        static LocalResources()
        {
            if (LanguageResources._isFirstLoad)
                LanguageResources.UseDefauleCulture();
        }

        public static void ApplyResourceFormResources(Form form)
        {
            string section = form.GetType().Name;
            ApplyText(form, LanguageResources.GetSectionString(section, "$this"));
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Control control = field.GetValue(form) as Control;
                if (control != null)
                    ApplyText(control, LanguageResources.GetSectionString(section, field.Name));
            }
        }

        private static void ApplyText(Control control, string text)
        {
            if (!string.IsNullOrEmpty(text))
                control.Text = text;
        }
    }
}
