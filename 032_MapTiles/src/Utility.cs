/*
 * Two static helpers. ImageType compares an image's RawFormat with the standard GDI+ formats,
 * returns a short file-extension string and sets the matching ImageFormat through its ref
 * parameter. downloadMaptilesData keeps a copy of a data file beside the executable, downloads it
 * again when it is missing or was not written today, then reads its pipe-separated lines into the
 * caller's dictionary. A failed download is shown in a message box and reported by returning 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

using i = System.Drawing.Imaging;

namespace MapTiles {

    public static class Utility {
        public static string ImageType(System.Drawing.Image image, ref i.ImageFormat format) {
            
            if (image.RawFormat.Equals(i.ImageFormat.Bmp)) {
                format = System.Drawing.Imaging.ImageFormat.Bmp;
                return "bmp";
            } else if (image.RawFormat.Equals(i.ImageFormat.MemoryBmp)) {
                format = System.Drawing.Imaging.ImageFormat.MemoryBmp;
                return "BMP";
            } else if (image.RawFormat.Equals(i.ImageFormat.Emf)) {
                format = System.Drawing.Imaging.ImageFormat.Emf;
                return "emf";
            } else if (image.RawFormat.Equals(i.ImageFormat.Wmf)) {
                format = System.Drawing.Imaging.ImageFormat.Wmf;
                return "wmf";
            } else if (image.RawFormat.Equals(i.ImageFormat.Gif)) {
                format = System.Drawing.Imaging.ImageFormat.Gif;
                return "gif";
            } else if (image.RawFormat.Equals(i.ImageFormat.Jpeg)) {
                format = System.Drawing.Imaging.ImageFormat.Jpeg;
                return "jpg";
            } else if (image.RawFormat.Equals(i.ImageFormat.Png)) {
                format = System.Drawing.Imaging.ImageFormat.Png;
                return "png";
            } else if (image.RawFormat.Equals(i.ImageFormat.Tiff)) {
                format = System.Drawing.Imaging.ImageFormat.Tiff;
                return "tiff";
            } else if (image.RawFormat.Equals(i.ImageFormat.Exif)) {
                format = System.Drawing.Imaging.ImageFormat.Exif;
                return "exif";
            } else if (image.RawFormat.Equals(i.ImageFormat.Icon)) {
                format = System.Drawing.Imaging.ImageFormat.Icon;
                return "ico";
            }
            // With no match the ref format keeps whatever value the caller passed in.
            return "";
        }

        /// <summary>
        /// Downloads the map tiles data file (at most once a day) and reads its key/value pairs.
        /// </summary>
        /// <param name="data">Pass a reference to your variable</param>
        /// <returns>1 for success, 0 otherwise</returns>
        public static int downloadMaptilesData(ref Dictionary<string, string> data) {
            // True means a copy written today already exists and no download is needed.
            bool downloaded = false;
            string filePath = Application.StartupPath + "\\maptiles_data.dat";
            if (File.Exists(filePath)) {
                DateTime currentDate = File.GetLastWriteTime(filePath);
                // Compares calendar dates in local time: a file written at 23:59 yesterday is
                // stale at 00:01 today, and the same day number in another month does not count.
                if (currentDate.Day == DateTime.Now.Day &&
                    currentDate.Month == DateTime.Now.Month &&
                    currentDate.Year == DateTime.Now.Year)
                    downloaded = true;
            }
            if (downloaded == false) {
                
                try {
                    // DownloadFile writes to filePath, replacing the older copy; the using block
                    // disposes the client.
                    using (WebClient client = new WebClient()) 
                        client.DownloadFile(new Uri("http://www.maptiles-data.example/download/maptiles/maptiles_data.dat"), filePath);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                    // Returns before parsing, leaving the dictionary untouched even when an older
                    // copy is on disk.
                    return 0;
                }
            }
//read the file
            if (File.Exists(filePath)) {
                string[] delimiterChars = { "|" };
                StreamReader sr = new StreamReader(filePath);
                if (sr != null) {
                    while (sr.EndOfStream == false) {
                        // Splitting "a|b|c" gives key "a" and value "b"; fields past the second
                        // are ignored.
                        string[] words = sr.ReadLine().Split(delimiterChars, StringSplitOptions.None);
                        // Lines without a pipe, including empty ones, are skipped; keys already
                        // present, from earlier lines or put there by the caller, are not
                        // overwritten. data must not be null.
                        if (words.Length < 2 || data.ContainsKey(words[0]))
                            continue;
                        data.Add(words[0], words[1]);
                    }
                }
                sr.Close();
            }
            // Reached after any successful download or when today's copy was already present.
            return 1;
        }
    }//end class Utility
}//end namespace
