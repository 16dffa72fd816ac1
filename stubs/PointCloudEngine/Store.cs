// Stand-in for the native point-cloud engine's model store: clouds in memory, their selections, matrices and drawing entities.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CadDrawing;

namespace PointCloudModel
{
    /// <summary>One cloud in memory: points (x, y, z), the folder it came from, its selections and rototranslation.</summary>
    public class PcModel
    {
        public string Name;
        public string Path;
        /// <summary>What the points were read from: the file's extension (".asc" an ASC grid), or Cad3DFaces for the
        /// drawing's 3D faces (a DTM of the CAD program; no caller has the stand-in read one).</summary>
        public string Source = "";
        public const string Cad3DFaces = "3DFACE";
        public List<double[]> Points = new List<double[]>();
        public int AutomaticSavedBPC;
        public double[] Matrix = Identity();
        public Stack<double[]> Undo = new Stack<double[]>();
        public List<PcSelection> Selections = new List<PcSelection>();

        public static double[] Identity() => new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        /// <summary>A point in the drawing: the model's points through its matrix (row-major 4x4).</summary>
        public double[] World(double[] p) => Apply(Matrix, p);

        /// <summary>A point through a row-major 4x4 matrix.</summary>
        public static double[] Apply(double[] m, double[] p)
        {
            double[] w = new double[3];
            for (int r = 0; r < 3; r++) w[r] = m[r * 4] * p[0] + m[r * 4 + 1] * p[1] + m[r * 4 + 2] * p[2] + m[r * 4 + 3];
            return w;
        }

        public double MinElev => Points.Count == 0 ? 0 : Points.Min(p => World(p)[2]);
        public double MaxElev => Points.Count == 0 ? 0 : Points.Max(p => World(p)[2]);
    }

    /// <summary>A named set of a model's points; triangles once triangulated.</summary>
    public class PcSelection
    {
        public string Name;
        public bool Active;
        public List<int> Indices = new List<int>();
        public List<int[]> Triangles;
    }

    /// <summary>The engine's memory: the models by name and the cloud picked in the drawing.</summary>
    public static class PcStore
    {
        public static readonly List<PcModel> Models = new List<PcModel>();
        public static bool SaveBpc;
        public static string Current;
        public const string EntityType = "POINTCLOUD";

        public static PcModel Get(string name) => Models.FirstOrDefault(m => m.Name == name);

        public static PcModel Add(string name, string path, List<double[]> pts)
        {
            Models.RemoveAll(m => m.Name == name);
            var model = new PcModel { Name = name, Path = path, Points = pts };
            Models.Add(model);
            return model;
        }

        /// <summary>BPC: "BPC1", point count, then x y z doubles.</summary>
        public static void WriteBpc(PcModel m, string file)
        {
            using (var w = new BinaryWriter(File.Create(file)))
            {
                w.Write("BPC1");
                w.Write(m.Points.Count);
                foreach (double[] p in m.Points) { w.Write(p[0]); w.Write(p[1]); w.Write(p[2]); }
            }
        }

        public static List<double[]> ReadBpc(string file)
        {
            using (var r = new BinaryReader(File.OpenRead(file)))
            {
                if (r.ReadString() != "BPC1") throw new InvalidDataException(file + " is not a BPC file");
                int n = r.ReadInt32();
                var pts = new List<double[]>(n);
                for (int i = 0; i < n; i++) pts.Add(new[] { r.ReadDouble(), r.ReadDouble(), r.ReadDouble() });
                return pts;
            }
        }

        /// <summary>Asks for the cloud entity in the drawing; its model name, or "" when none is picked.</summary>
        public static string PickEntity()
        {
            string handle = Session.Answer("Seleziona la nuvola di punti:");
            Entity e = handle == null ? null : Drawing.Current.GetEntity(handle.Trim());
            if (e == null || e.Erased || e.Type != EntityType || Get(e.Data.Get(1) as string) == null) return "";
            Current = (string)e.Data.Get(1);
            return Current;
        }

        public static Entity FindEntity(string name) =>
            Drawing.Current.AllEntities.FirstOrDefault(e => e.Type == EntityType && (e.Data.Get(1) as string) == name);

        public static double Parse(string s) => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>A model as the loader lists it.</summary>
    public class CManagedModel
    {
        public string Name { get; set; }
        public long PointsNum { get; set; }
        public int AutomaticSavedBPC { get; set; }
        public double MinElev { get; set; }
        public double MaxElev { get; set; }
        public string Path { get; set; }
    }

    /// <summary>Export file kinds and PLY flavours.</summary>
    public class CLOUDFILE_ENUM_CODES_MGD
    {
        public enum FILE_TYPES { PLY_ASCII, PLY_BINARY, LAS_NON_COMPRESSED }
        public enum FILE_MODE { COMMON_PLY, PIXY_PLY }
    }
}
