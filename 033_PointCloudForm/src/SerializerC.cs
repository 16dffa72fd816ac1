using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO;
using System.Drawing;


namespace PointCloudForm
{
    /// <summary>
    /// BinaryFormatter still needs [Serializable] even though GetObjectData decides what is
    /// written.
    /// </summary>
    [Serializable]
    public class SerializerC : ISerializable
    {
        int mIntero;
        string mTesto;
        DateTime mDataOra;
        decimal mDecimale;
        bool mBooleano;
        Image mImmagine;
        [NonSerialized]
        public DateTime Date = DateTime.MinValue;

        public int Intero
        {
            get { return mIntero; }
            set { mIntero = value; }
        }


        public string Testo
        {
            get { return mTesto; }
            set { mTesto = value; }
        }


        public DateTime DataOra
        {
            get { return mDataOra; }
            set { mDataOra = value; }
        }


        public decimal Decimale
        {
            get { return mDecimale; }
            set { mDecimale = value; }
        }


        public bool Booleano
        {
            get { return mBooleano; }
            set { mBooleano = value; }
        }


        public Image Immagine
        {
            get { return mImmagine; }
            set { mImmagine = value; }
        }


        /// <summary>
        /// Si occupa di serializzare l'oggetto SerializerC per poi salvarlo su file
        /// </summary>
        /// <param name="serData"></param>
        /// <param name="NomeFile"></param>
        /// <returns></returns>
        public bool Serialize(SerializerC serData, string NomeFile)
        {
            // Writes serData, not the instance this is called on.
            bool rVal = true;

            // Create a new memory stream and serialize the object into it.
            System.IO.MemoryStream tempMemoryStream = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();

            // we write the entire memorystream to file.
            using (System.IO.FileStream Sw = new System.IO.FileStream(NomeFile, System.IO.FileMode.OpenOrCreate))
            {
                // The file is opened or created before serializing, so it exists even when this
                // returns false; errors opening it propagate instead.
                try
                {
                    // Serializing to memory first means a failed serialization writes no bytes to
                    // the file.
                    bf.Serialize(tempMemoryStream, serData);
                    tempMemoryStream.WriteTo(Sw);

                }
                catch (Exception)
                {
                    rVal = false;
                }
                finally
                {
                    Sw.Close();
                }
            }

            return rVal;
        }

        /// <summary>
        /// Legge da file il record di tipo SerializerC
        /// </summary>
        /// <param name="NomeFile"></param>
        /// <returns></returns>
        public SerializerC DeSerialize(string NomeFile)
        {
            // A missing file throws here, outside the try; only read and binding failures return
            // null.
            using (System.IO.FileStream fs = new System.IO.FileStream(NomeFile, System.IO.FileMode.Open))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Only SerializerC binds; any other type name throws, which the catch turns into
                // null.
                bf.Binder = new SerializerCBinder();

                try
                {
                    fs.Seek(0, SeekOrigin.Begin);
                    return (SerializerC)bf.Deserialize(fs);
                }
                catch
                {
                    return null;
                }
                finally
                {
                    fs.Close();
                }
            }
        }


        /// <summary>
        /// Metodo chiamato quando viene deserializzato
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public SerializerC(SerializationInfo info, StreamingContext ctxt)
        {
            // The keys must match the ones written in GetObjectData; GetValue throws if one is
            // absent. The image comes back from its bytes.
            Intero = (int)info.GetValue("Intero", typeof(int));
            Testo = (string)info.GetValue("Testo", typeof(string));
            DataOra = (DateTime)info.GetValue("DataOra", typeof(DateTime));
            Decimale = (decimal)info.GetValue("Decimale", typeof(decimal));
            Booleano = (bool)info.GetValue("Booleano", typeof(bool));
            byte[] immagine = (byte[])info.GetValue("Immagine", typeof(byte[]));
            if (immagine != null)
                Immagine = Image.FromStream(new MemoryStream(immagine));
        }


        /// <summary>
        /// Metodo chiamato quando viene serializzato
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Every property is stored; the image as its PNG bytes, which the binder lets through.
            info.AddValue("Intero", this.Intero);
            info.AddValue("Testo", this.Testo);
            info.AddValue("DataOra", this.DataOra);
            info.AddValue("Decimale", this.Decimale);
            info.AddValue("Booleano", this.Booleano);
            byte[] immagine = null;
            if (this.Immagine != null)
                using (MemoryStream ms = new MemoryStream())
                {
                    this.Immagine.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    immagine = ms.ToArray();
                }
            info.AddValue("Immagine", immagine);
        }

        /// <summary>
        /// Consente la deserializzazione del solo tipo SerializerC
        /// </summary>
        private sealed class SerializerCBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(SerializerC).FullName)
                {
                    return typeof(SerializerC);
                }
                throw new SerializationException("Tipo non consentito: " + typeName);
            }
        }
    }
}
