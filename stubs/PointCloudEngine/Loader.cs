// Stand-in for the native point-cloud loader: reads XYZ, PLY, LAS, ASC grids and .zfs scans (through 026's reader) into the store, writes BPC, XYZ, PLY and LAS.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CadDrawing;
using PointCloudModel;
using Quatania.GenericDatoMgd;

namespace PointCloudLoader
{
    public class CLoader
    {
        public void SetDialogSaveBPC(bool save) => PcStore.SaveBpc = save;

        public ArrayList GetModelsInMemoryMgd() => new ArrayList(PcStore.Models.Select(m => new CManagedModel
        {
            Name = m.Name, PointsNum = m.Points.Count, AutomaticSavedBPC = m.AutomaticSavedBPC,
            MinElev = m.MinElev, MaxElev = m.MaxElev, Path = m.Path,
        }).ToList());

        public int GetIsEntityMgd(string name) => PcStore.FindEntity(name) != null ? 1 : 0;

        public void DestroyModelByNameMgd(string name) => PcStore.Models.RemoveAll(m => m.Name == name);

        public void InsertModelFromBinaryMgd(string name, string dir, bool saveBpc)
        {
            PcModel m = PcStore.Add(name, dir, PcStore.ReadBpc(Path.Combine(dir, name + ".bpc")));
            m.AutomaticSavedBPC = 1;
            m.Source = ".bpc";
        }

        public void WriteBinaryMgd(string name)
        {
            PcModel m = PcStore.Get(name);
            PcStore.WriteBpc(m, Path.Combine(m.Path, name + ".bpc"));
            m.AutomaticSavedBPC = 1;
        }

        public void WriteBinaryAsMgd(string name, string file) => PcStore.WriteBpc(PcStore.Get(name), file);

        /// <summary>One "x y z" line a point, in drawing coordinates.</summary>
        public bool WriteASCIIMgd(string name, string file)
        {
            PcModel m = PcStore.Get(name);
            if (m == null) return false;
            using (var w = new StreamWriter(file))
                foreach (double[] p in m.Points) w.WriteLine(Xyz(m.World(p), 3));
            return true;
        }

        public static string Xyz(double[] p, int decimals) =>
            string.Join(" ", p.Take(3).Select(v => v.ToString("F" + decimals, CultureInfo.InvariantCulture)));

        /// <summary>PLY (ascii or binary little endian; the Pixy flavour writes the same vertex list) or LAS 1.2 point format 0.</summary>
        public bool WriteFileCloudMgd(int mode, int type, int precision, string name, string file)
        {
            PcModel m = PcStore.Get(name);
            if (m == null) return false;
            var pts = m.Points.Select(m.World).ToList();
            if (type == (int)CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.LAS_NON_COMPRESSED) { Las.Write(pts, file); return true; }
            bool binary = type == (int)CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_BINARY;
            using (var s = File.Create(file))
            {
                string header = "ply\nformat " + (binary ? "binary_little_endian" : "ascii") + " 1.0\nelement vertex " + pts.Count +
                    "\nproperty " + (binary ? "float" : "double") + " x\nproperty " + (binary ? "float" : "double") + " y\nproperty " + (binary ? "float" : "double") + " z\nend_header\n";
                byte[] h = Encoding.ASCII.GetBytes(header);
                s.Write(h, 0, h.Length);
                var w = new BinaryWriter(s);
                foreach (double[] p in pts)
                {
                    if (binary) { w.Write((float)p[0]); w.Write((float)p[1]); w.Write((float)p[2]); }
                    else w.Write(Encoding.ASCII.GetBytes(Xyz(p, precision) + "\n"));
                }
                w.Flush();
            }
            return true;
        }

        /// <summary>All clouds in memory into one BPC file in dir.</summary>
        public void MergeBinaryMgd(string dir, string file)
        {
            var all = new PcModel { Points = PcStore.Models.SelectMany(m => m.Points.Select(m.World)).ToList() };
            PcStore.WriteBpc(all, Path.Combine(dir, file));
        }

        /// <summary>The cloud as a drawing entity (type POINTCLOUD, 1 = model name, 10 = first point).</summary>
        public void CreateCustomEntityMgd(string name)
        {
            PcModel m = PcStore.Get(name);
            if (m == null || PcStore.FindEntity(name) != null) return;
            double[] p = m.Points.Count > 0 ? m.World(m.Points[0]) : new double[3];
            Drawing.Current.Add(new Entity(PcStore.EntityType) { Data = { new Item(1, name), new Item(10, new Point3DMgd(p[0], p[1], p[2])), new Item(90, m.Points.Count) } });
        }
    }

    /// <summary>LAS 1.2, point data format 0, scale 0.001.</summary>
    public static class Las
    {
        public static void Write(List<double[]> pts, string file)
        {
            double[] min = { pts.Min(p => p[0]), pts.Min(p => p[1]), pts.Min(p => p[2]) };
            double[] max = { pts.Max(p => p[0]), pts.Max(p => p[1]), pts.Max(p => p[2]) };
            using (var w = new BinaryWriter(File.Create(file)))
            {
                w.Write(Encoding.ASCII.GetBytes("LASF"));
                w.Write(new byte[4]); w.Write(new byte[16]);
                w.Write((byte)1); w.Write((byte)2);
                w.Write(new byte[64]);
                w.Write((ushort)0); w.Write((ushort)0);
                w.Write((ushort)227); w.Write((uint)227); w.Write((uint)0);
                w.Write((byte)0); w.Write((ushort)20); w.Write((uint)pts.Count);
                w.Write((uint)pts.Count); w.Write(new byte[16]);
                foreach (double s in new[] { 0.001, 0.001, 0.001, 0, 0, 0 }) w.Write(s);
                w.Write(max[0]); w.Write(min[0]); w.Write(max[1]); w.Write(min[1]); w.Write(max[2]); w.Write(min[2]);
                foreach (double[] p in pts)
                {
                    for (int i = 0; i < 3; i++) w.Write((int)Math.Round(p[i] / 0.001));
                    w.Write(new byte[8]);
                }
            }
        }

        public static List<double[]> Read(string file)
        {
            using (var r = new BinaryReader(File.OpenRead(file)))
            {
                if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "LASF") throw new InvalidDataException(file + " is not a LAS file");
                r.BaseStream.Position = 94;
                ushort headerSize = r.ReadUInt16();
                uint offset = r.ReadUInt32();
                r.ReadUInt32();
                byte format = r.ReadByte();
                if (format > 127) throw new NotSupportedException("compressed LAS");
                ushort recordLength = r.ReadUInt16();
                uint count = r.ReadUInt32();
                r.BaseStream.Position = 131;
                double[] scale = { r.ReadDouble(), r.ReadDouble(), r.ReadDouble() };
                double[] off = { r.ReadDouble(), r.ReadDouble(), r.ReadDouble() };
                var pts = new List<double[]>((int)count);
                for (uint i = 0; i < count; i++)
                {
                    r.BaseStream.Position = offset + (long)i * recordLength;
                    pts.Add(new[] { r.ReadInt32() * scale[0] + off[0], r.ReadInt32() * scale[1] + off[1], r.ReadInt32() * scale[2] + off[2] });
                }
                return pts;
            }
        }
    }
}

namespace PointCloudManager
{
    /// <summary>A cloud inside a multi-scan file (FLS/E57) and whether to import it.</summary>
    public class PCDataFormatMgd
    {
        public int _inImport;
    }
}

namespace PointCloudLoaderThread
{
    /// <summary>Imports a file (dir, name with extension) as a model named after the file; 1 = done, 0 = error.
    /// A .zfs scan is read through 026's scan reader; FARO, E57 and LAZ need their vendors' readers, which are not here:
    /// those imports end with an error.</summary>
    public class CLoaderThread
    {
        static int Insert(string dir, string name, bool saveBpc, Func<string, List<double[]>> read)
        {
            try
            {
                List<double[]> pts = read(Path.Combine(dir, name));
                if (pts.Count == 0) return 0;
                PcModel m = PcStore.Add(Path.GetFileNameWithoutExtension(name), dir, pts);
                m.Source = Path.GetExtension(name).ToLowerInvariant();
                if (saveBpc) { PcStore.WriteBpc(m, Path.Combine(dir, m.Name + ".bpc")); m.AutomaticSavedBPC = 1; }
                return 1;
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is InvalidDataException || ex is NotSupportedException || ex is UnauthorizedAccessException)
            {
                CadDrawing.Session.Log("point cloud import: " + ex.Message);
                return 0;
            }
        }

        static readonly char[] Separators = { ' ', '\t', ',', ';' };

        /// <summary>XYZ: "x y z [...]" lines; lines that do not start with three numbers are skipped.</summary>
        static List<double[]> ReadXyz(string file)
        {
            var pts = new List<double[]>();
            foreach (string line in File.ReadLines(file))
            {
                string[] f = line.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                double x, y, z;
                if (f.Length >= 3 && Num(f[0], out x) && Num(f[1], out y) && Num(f[2], out z)) pts.Add(new[] { x, y, z });
            }
            return pts;
        }

        static bool Num(string s, out double v) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);

        /// <summary>ASCII PLY: the vertex element's x, y, z.</summary>
        static List<double[]> ReadPly(string file)
        {
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0 || lines[0].Trim() != "ply") throw new InvalidDataException(file + " is not a PLY file");
            if (!lines.Any(l => l.StartsWith("format ascii"))) throw new NotSupportedException("binary PLY");
            int count = 0, end = Array.FindIndex(lines, l => l.Trim() == "end_header");
            var props = new List<string>();
            bool inVertex = false;
            for (int i = 1; i < end; i++)
            {
                string[] f = lines[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (f[0] == "element") { inVertex = f[1] == "vertex"; if (inVertex) count = int.Parse(f[2], CultureInfo.InvariantCulture); }
                else if (f[0] == "property" && inVertex) props.Add(f[f.Length - 1]);
            }
            int ix = props.IndexOf("x"), iy = props.IndexOf("y"), iz = props.IndexOf("z");
            var pts = new List<double[]>();
            for (int i = end + 1; i < lines.Length && pts.Count < count; i++)
            {
                string[] f = lines[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                pts.Add(new[] { PcStore.Parse(f[ix]), PcStore.Parse(f[iy]), PcStore.Parse(f[iz]) });
            }
            return pts;
        }

        /// <summary>ESRI ASCII grid: one point a cell centre, NODATA cells skipped.</summary>
        static List<double[]> ReadAsc(string file)
        {
            var head = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            var values = new List<double>();
            foreach (string line in File.ReadLines(file))
            {
                string[] f = line.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 2 && char.IsLetter(f[0][0])) head[f[0]] = PcStore.Parse(f[1]);
                else values.AddRange(f.Select(PcStore.Parse));
            }
            int cols = (int)head["ncols"], rows = (int)head["nrows"];
            double size = head["cellsize"], nodata = head.TryGetValue("nodata_value", out double nd) ? nd : -9999;
            double x0 = head.TryGetValue("xllcenter", out double xc) ? xc : head["xllcorner"] + size / 2;
            double y0 = head.TryGetValue("yllcenter", out double yc) ? yc : head["yllcorner"] + size / 2;
            var pts = new List<double[]>();
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    double z = values[r * cols + c];
                    if (z != nodata) pts.Add(new[] { x0 + c * size, y0 + (rows - 1 - r) * size, z });
                }
            return pts;
        }

        static List<double[]> Unsupported(string file) => throw new NotSupportedException(Path.GetExtension(file) + ": no reader for this format here");

        public int InsertModelFromASCIIMgd(string dir, string name, bool saveBpc) => Insert(dir, name, saveBpc, ReadXyz);
        public int InsertModelFromPLYMgd(string dir, string name, bool saveBpc) => Insert(dir, name, saveBpc, ReadPly);
        public int InsertModelFromLASMgd(string dir, string name, bool saveBpc) => Insert(dir, name, saveBpc, PointCloudLoader.Las.Read);
        public int InsertModelFromLAZMgd(string dir, string name, bool saveBpc) => Insert(dir, name, saveBpc, Unsupported);
        public int InsertModelFromASCMgd(string dir, string name, bool saveBpc) => Insert(dir, name, saveBpc, ReadAsc);
        public int InsertModelFromZFSMgd(string dir, string name, bool saveBpc, Dizfs_namespaceMgd.IDizf dizf) => Insert(dir, name, saveBpc, f => ReadZfs(f, dizf));

        /// <summary>A .zfs scan through its reader: every point with a return, in the scanner's frame.</summary>
        static List<double[]> ReadZfs(string file, Dizfs_namespaceMgd.IDizf dizf)
        {
            if (dizf.GetGeneralData(file) == 0) throw new InvalidDataException("Error in reading " + file);
            var pts = new ArrayList();
            dizf.ReadRangePointData(file, pts, 0, 0, dizf.Getlinenum(), 0, dizf.Getpixnum(), 1, 0);
            return pts.Cast<Dizfs_namespaceMgd.IDizf_pt>().Select(p => { var c = new double[3]; p.getcoord(c); return c; }).ToList();
        }

        public int InsertModelFromFLSMgd(string dir, string name, bool saveBpc, PointCloudManager.PCDataFormatMgd format) => Insert(dir, name, saveBpc, Unsupported);
        public int InsertModelFromE57Mgd(string dir, string name, bool saveBpc, PointCloudManager.PCDataFormatMgd format) => Insert(dir, name, saveBpc, Unsupported);

        public void DestroyModelByNameMgd(string name) => PcStore.Models.RemoveAll(m => m.Name == Path.GetFileNameWithoutExtension(name));

        public void DestroyModelBinaryFileMgd(string file)
        {
            string bpc = Path.ChangeExtension(file, ".bpc");
            if (File.Exists(bpc)) File.Delete(bpc);
        }
    }
}
