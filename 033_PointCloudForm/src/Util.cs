using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Dizfs_namespaceMgd;

namespace PointCloudForm
{
    /// <summary>The point-cloud file formats the forms read.</summary>
    public enum FormatType { none, xyz, ply, zfs, las, laz, fls, e57, asc }

    /// <summary>What a click on the scan image adds to the drawing (AddEnt2CadMgd).</summary>
    public enum CmdType { addpt, newPoly3D, entVertex, enter_Poly3D, newpt_Poly3D, close_Poly3D }

    /// <summary>Which rototranslation the picked points take.</summary>
    public enum ApplyRoTraMatrix { noMatrix, useStaPoints, usePointcloud }

    /// <summary>A form that shows a model's selections.</summary>
    public interface IObserver
    {
        void UpdateListView(string model, string[] selections, string[] selected);
    }

    /// <summary>The shared model/selection list the forms observe.</summary>
    public interface IListViewSubject
    {
        void RegisterObserver(IObserver obs);
        void RemoveObserver(IObserver obs);
        void NotifyObservers();
    }

    /// <summary>A mouse event on a scan image: pixel position, wheel delta, button.</summary>
    public class MyEventArgs : EventArgs
    {
        public int XPos;
        public int YPos;
        public int ImgScale;
        public int Mouse_button_type;
    }

    /// <summary>A point drawn on an image with its colour.</summary>
    public class DrawPt
    {
        public PointF Pt;
        public Color Col;
    }

    /// <summary>Reads and writes an object as XML.</summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        public static T Load(string path)
        {
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static void Save(T obj, string path)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
        }
    }

    /// <summary>Shared helpers of the point-cloud forms: formats, file names, scan image pixels, survey point files.</summary>
    public static class Util
    {
        public static string Formatfilter = "ASCII Files (*.xyz)|*.xyz|PLY Files (*.ply)|*.ply|Z+F Files (*.zfs)|*.zfs|LAS Files (*.las)|*.las|LAZ Files (*.laz)|*.laz|FARO Files (*.fls)|*.fls|E57 Files (*.e57)|*.e57|ASC Files (*.asc)|*.asc";

        /// <summary>The prism height taken off the laser stations' elevations.</summary>
        public static double Prysmelev { get; set; }

        static readonly FormatType[] Types = { FormatType.xyz, FormatType.ply, FormatType.zfs, FormatType.las, FormatType.laz, FormatType.fls, FormatType.e57, FormatType.asc };

        /// <summary>Asks for a scan file; path is the full name, ext its extension.</summary>
        public static bool SelectFormat(ref string path, ref string ext, ref FormatType type)
        {
            var dlg = new OpenFileDialog { Filter = Formatfilter, CheckFileExists = true };
            if (dlg.ShowDialog() != DialogResult.OK) return false;
            path = dlg.FileName;
            return SelectFormat2(path, ref ext, ref type);
        }

        /// <summary>The format of a file by its extension; false for an unknown one.</summary>
        public static bool SelectFormat2(string path, ref string ext, ref FormatType type)
        {
            ext = Path.GetExtension(path);
            GetFormatType(ext, ref type);
            return type != FormatType.none;
        }

        public static void GetFormatType(string ext, ref FormatType type)
        {
            type = FormatType.none;
            foreach (FormatType t in Types)
                if (string.Equals(GetFormatTypeStr(t), ext, StringComparison.OrdinalIgnoreCase)) type = t;
        }

        public static string GetFormatTypeStr(FormatType type)
        {
            return type == FormatType.none ? "" : "." + type;
        }

        /// <summary>From a pixel of the scan image to the scan's line and pixel: the image shows the lines as columns,
        /// the zfs image (GetImgWidth pixels by GetImgHeight lines) the lines as rows.</summary>
        public static void FromImg2FileTbl(FormatType type, int x, int y, int width, ref int line, ref int pixel, IDizf dizf)
        {
            line = x;
            pixel = y;
            if (type == FormatType.zfs)
            {
                line = y;
                pixel = x;
            }
        }

        /// <summary>A survey file: a header line, then "name;X;Y;Z" for laser1, laser2 and the target (separators \t ; , * |).</summary>
        public static bool ReadPointsFile(string file, ref string[] laser1, ref string[] laser2, ref string[] target)
        {
            var rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(new[] { '\t', ';', ',', '*', '|' }, StringSplitOptions.RemoveEmptyEntries);
                double d;
                if (f.Length >= 4 && double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    rows.Add(new[] { f[1].Trim(), f[2].Trim(), f[3].Trim() });
            }
            if (rows.Count < 3) return false;
            laser1 = rows[0];
            laser2 = rows[1];
            target = rows[2];
            return true;
        }
    }
}
