using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace DravoTro
{
    public static class ObjectSerializer
    {
        /// <summary>
        /// Write object to xml file.
        /// </summary>
        /// <param name="obj">Object</param>
        /// <param name="path">Path of file .xml</param>
        public static void WriteXML(this object obj, string path)
        {
            TextWriter writer = null;
            // The serializer is built from the runtime type of obj. Errors are shown in a message
            // box instead of being thrown, and the writer is closed on both paths.
            try
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                writer = new StreamWriter(path);
                serializer.Serialize(writer, obj);
                writer.Close();
            }
            catch (Exception ee)
            {
                if (writer != null)
                {
                    writer.Close();
                }
                MessageBox.Show(null, ee.Message, "Attenzione!");
            }
        }
        /// <summary>
        /// Read object from xml file.
        /// </summary>
        /// <param name="obj">Object of the type to read</param>
        /// <param name="path">Path of file .xml</param>
        /// <returns>Object read, or null on error.</returns>
        public static object ReadXML(object obj, string path)
        {
            TextReader reader = null;
            try
            {
                // A missing file returns null, the same result as a read failure.
                if (!File.Exists(path))
                {
                    return null;
                }
                // obj only supplies the type to read; its contents are not used.
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                reader = new StreamReader(path);
                object myobj = serializer.Deserialize(reader);
                reader.Close();
                return myobj;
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
