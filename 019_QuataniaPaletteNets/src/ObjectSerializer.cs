/*
 * Saves an object to an XML file and loads one back with XmlSerializer, keyed on the runtime type
 * of the object passed in. Failures never reach the caller: writing shows the exception message in
 * a message box, and reading returns null.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    public static class ObjectSerializer
    {

        public static void WriteXML(this Object obj, string path)
        {
            TextWriter writer = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(obj.GetType());
                writer = new StreamWriter(path);
                ser.Serialize(writer, obj);
                writer.Close();
            }
            catch (Exception e)
            {
                if (writer != null)
                {
                    writer.Close();
                }
                MessageBox.Show(null, e.Message, "Attenzione!");
            }
        }

        /// <summary>
        /// obj serves only to pick the type to deserialize, so a null result means the file was
        /// missing or could not be read as that type.
        /// </summary>
        public static Object ReadXML(object obj, string path)
        {
            TextReader reader = null;
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                XmlSerializer ser = new XmlSerializer(obj.GetType());
                reader = new StreamReader(path);

                Object ret = ser.Deserialize(reader);
                reader.Close();
                return ret;
            }
            catch
            {
                if (reader != null)
                {
                    reader.Close();
                }
                return null;
            }
        }
    }
}
