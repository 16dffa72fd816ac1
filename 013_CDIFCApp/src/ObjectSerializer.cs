/*
 * Saves any object to an XML file and loads it back with XmlSerializer, choosing the serializer by
 * the object's runtime type. A failed write is shown in a message box rather than thrown, and a
 * failed or missing read returns null.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace CDIFCApp
{
    public static class ObjectSerializer
    {
        /// <summary>
        /// Serializer method
        /// </summary>
        public static void WriteXML(this Object obj, string path)
        {
            TextWriter textWriter = null;
            try
            {
                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(obj.GetType());
                textWriter = new StreamWriter(path);
                xmlSerializer.Serialize(textWriter, obj);
                // The writer is closed in both paths, so the file is not left open after an error.
                textWriter.Close();
            }
            catch (Exception ex)
            {
                if (textWriter != null)
                { textWriter.Close(); }

                // The error is only shown to the user, so the caller cannot tell whether the write
                // succeeded.
                MessageBox.Show(ex.Message, "Attenzione!");
            }
           
        }

        /// <summary>
        /// Deserializer Method
        /// </summary>
        public static Object ReadXML(Object obj, string path)
        {
            TextReader textReader = null;
            try
            {
                if (!File.Exists(path))
                { return null; }

                // obj supplies only its runtime type; the caller casts the new returned instance.
                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(obj.GetType());
                textReader = new StreamReader(path);
                Object read_obj = xmlSerializer.Deserialize(textReader);
                textReader.Close();
                return read_obj;
            }
            catch
            {
                if (textReader != null)
                { textReader.Close(); }
                // Any read or parse failure returns null, the same as a missing file.
                return null;
            }
        }

    }




}
