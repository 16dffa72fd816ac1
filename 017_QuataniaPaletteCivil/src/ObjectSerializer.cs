/*
 * Saves an object to an XML file and loads it back with XmlSerializer. Both directions build the
 * serializer from the runtime type of the object passed in. Writing shows a failure in a message
 * box, while reading shows nothing and returns null, including when the file does not exist.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Quatania.PaletteCivil {
    public static class ObjectSerializer {
        public static void WriteXML(this object obj, string path) {
            TextWriter writer = null;
            try {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                writer = new StreamWriter(path);
                serializer.Serialize(writer, obj);
                writer.Close();
            } catch (Exception e) {
                // The writer is closed here as well, so a failed Serialize does not leave the file
                // open.
                if (writer != null) writer.Close();
                MessageBox.Show(null, e.Message, "Attenzione!");
            }
        }
        /// <summary>
        /// Only obj's runtime type is used, so pass an instance of the type stored in the file and
        /// cast the result to that type.
        /// </summary>
        public static object ReadXML(object obj, string path) {
            TextReader textReader = null;
            try {
                if (!File.Exists(path)) return null;
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                textReader = new StreamReader(path);
                object result = serializer.Deserialize(textReader);
                textReader.Close();
                return result;
            } catch {
                if (textReader != null) textReader.Close();
                return null;
            }
        }
    }
}
