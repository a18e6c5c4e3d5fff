/*
 * Reads a line-based text config from disk and returns a ConfigItem with webApiUrl filled in.
 * Lines without that key are ignored, and a later matching line overwrites an earlier one.
 */
using ADFSCustomAuth.Items;
using System;
using System.Diagnostics;
using System.IO;

namespace ADFSCustomAuth.Helpers
{
    public class ConfigHelper : Singleton<ConfigHelper>
    {
        public ConfigItem GetConfigItem()
        {
            ConfigItem configItem = new ConfigItem();
            
            // The second argument begins with a backslash, so Path.Combine returns it unchanged.
            // The file is therefore read from a fixed folder at the root of the current drive, not
            // from below the working directory.
            using (StreamReader sr = new StreamReader(Path.Combine(Directory.GetCurrentDirectory(), "\\Telrilix_Adfs\\config.txt")))
            {
                int count = 0;
                while (true)
                {
                    count++;

                    string lne = sr.ReadLine();
                    if (lne == null)
                    {
                        break;
                    }
                    try
                    {
                        if (lne.Split(new string[] { "webApiUrl:" }, StringSplitOptions.None).Length > 1)
                        {
                            // Takes the trimmed text between the first and any second
                            // "webApiUrl:", e.g. "webApiUrl:  abc " gives "abc".
                            configItem.webApiUrl = lne.Split(new string[] { "webApiUrl:" }, StringSplitOptions.None)[1].Trim();
                        }


                    }
                    catch (Exception ex)
                    {
                        // count is the 1-based line number, logged with event ID 22 so the failing
                        // line can be found.
                        EventLog.WriteEntry("Application", "Hata  " + count.ToString() + " - " + ex.Message, EventLogEntryType.Information, 22);
                    }
                }
            }

            return configItem;
        }
    }
}
