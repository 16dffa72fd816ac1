using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace MapTiles {

    /// <summary>
    /// Static helpers that turn Settings into an XML file and back, reporting errors in a message
    /// box.
    /// </summary>
    public class SettingsSerializer {
        #region save settings to XML
        /// <summary>
        /// Write Settings object to XML file.
        /// </summary>
        /// <param name="settings">The Settings object to write.</param>
        /// <param name="path">The name of the file with path.</param>
        public static void WriteXML(Settings settings, string path) {
            try {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                TextWriter writer = new StreamWriter(path);
                serializer.Serialize(writer, settings);
                writer.Close();
            } catch (Exception ex) {
                // Errors are shown, not rethrown, so the caller cannot tell that the write failed.
                MessageBox.Show(null, ex.Message, "Warning!");
            }
        }
        #endregion
        #region settings from XML
        /// <summary>
        /// Read Settings object from Settings file.
        /// Returns null when the file does not exist.
        /// </summary>
        /// <param name="path">The name of the file with path.</param>
        /// <returns>Settings object, or null if error.</returns>
        public static Settings ReadXML(string path) {
            try {
                // A missing file returns null without a message, just as a read error does, so
                // callers need defaults for both cases.
                if(File.Exists(path)==false) {
                    return null;
                }
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                TextReader reader = new StreamReader(path);
                Settings settings = (Settings)serializer.Deserialize(reader);
                reader.Close();
                return settings;
            } catch (Exception ex) {
                // The fixed text is the message and the exception text is the caption.
                MessageBox.Show(null, "Error in reading \"Settings\" file", ex.Message);
                return null;
            }
        }
        #endregion
    }
}
