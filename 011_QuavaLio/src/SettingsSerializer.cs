/*
 * Saves and loads a Settings object as XML with XmlSerializer. Any exception is shown in a message
 * box and is not rethrown. ReadXML returns null both when the file is absent and when reading or
 * deserializing fails, so callers must treat null as "no settings".
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace QuavaLio
{
    public class SettingsSerializer
    {
        public static void WriteXML(Settings settings, string path)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                // The writer is closed only after a successful Serialize; an exception jumps to
                // the handler below.
                TextWriter writer = new StreamWriter(path);

                serializer.Serialize(writer, settings);
                writer.Close();
            }
            catch (Exception ex)
            {
                // Failures such as an unwritable path end here, and the caller gets no return
                // value telling it the write did not happen.
                MessageBox.Show(null, ex.Message, "Warning!");
            }
        }

        public static Settings ReadXML(string path)
        {
            try
            {
                // A missing file is not treated as an error: it returns null without showing any
                // message.
                if (!File.Exists(path))
                {
                    return null;
                }

                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                using (TextReader reader = new StreamReader(path))
                {
                    Settings settings = (Settings)serializer.Deserialize(reader);
                    reader.Close();

                    return settings;
                }

            }
            catch (Exception ex)
            {
                // The exception text goes in the caption and a fixed sentence in the body, the
                // reverse of WriteXML.
                MessageBox.Show(null, "Error in reading \"Settings\" file", ex.Message);
                return null;
            }
        }
    }


}
