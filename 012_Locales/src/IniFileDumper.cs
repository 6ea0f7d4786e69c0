/*
 * Prints each section name of an INI file, then each of its entries as an indented "name = value"
 * line, by asking IniFileName for sections, then for each section's entries, then for each value.
 * An exception ends the listing and is printed, and the console then waits for Enter.
 */
using System;
using System.Windows.Forms;


namespace Locales
{
    class IniFileDumper
    {
        [STAThread]
        static void Main(string[] args)
        {
            IniFileName myIniFile = new IniFileName("C:\\test.ini");
            try
            {
                string[] section_names = myIniFile.GetSectionNames();
                if (section_names != null)
                {
                    foreach (string currSectionName in section_names)
                    {
                        Console.WriteLine(currSectionName);

                        string[] curr_entry_names = myIniFile.GetEntryNames(currSectionName);
                        if (curr_entry_names != null)
                        {
                            foreach (string curr_entry_name in curr_entry_names)
                            {
                                // GetEntryValue runs once per entry, so every value read goes back
                                // to the file again.
                                Console.WriteLine(" {0} = {1}", curr_entry_name, myIniFile.GetEntryValue(currSectionName, curr_entry_name));
                            }
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Error:  " + Ex);
            }
            Console.ReadLine();

        }

    }


}
