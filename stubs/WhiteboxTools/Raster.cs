// Stand-in for WhiteboxTools' raster input/output: single-band GeoTIFF (uncompressed strips) and Esri ASCII grids.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace WbtStandIn
{
    /// <summary>
    /// Holds a single-band grid as a row-major array of doubles, with its north-west corner and a
    /// square cell size. X and Y give cell-centre coordinates, and Col and Row map coordinates back
    /// to cell indices. Read and Write take the Esri ASCII path for .asc and the GeoTIFF path for
    /// any other name, keeping nodata in the ASCII header or the GDAL_NODATA tag.
    /// </summary>
    public class Raster
    {
        public int Rows, Cols;
        public double West, North, CellSize, NoData = -32768.0;
        public double[] Data;

        public Raster(int rows, int cols, double west, double north, double cellSize, double fill)
        {
            Rows = rows; Cols = cols; West = west; North = north; CellSize = cellSize;
            Data = new double[rows * cols];
            for (int i = 0; i < Data.Length; i++) Data[i] = fill;
        }

        public Raster Like(double fill) { var r = new Raster(Rows, Cols, West, North, CellSize, fill); r.NoData = NoData; return r; }
        public double this[int r, int c] { get { return Data[r * Cols + c]; } set { Data[r * Cols + c] = value; } }
        public bool In(int r, int c) { return r >= 0 && c >= 0 && r < Rows && c < Cols; }
        public bool IsNoData(int r, int c) { return this[r, c] == NoData || double.IsNaN(this[r, c]); }
        public double X(int c) { return West + (c + 0.5) * CellSize; }
        public double Y(int r) { return North - (r + 0.5) * CellSize; }
        public int Col(double x) { return (int)Math.Floor((x - West) / CellSize); }
        public int Row(double y) { return (int)Math.Floor((North - y) / CellSize); }

        public static Raster Read(string path)
        {
            // Any extension other than .asc is read as GeoTIFF, whereas WhiteboxTools chooses
            // among several raster formats, its own .dep files among them, by extension.
            if (path.EndsWith(".asc", StringComparison.OrdinalIgnoreCase)) return ReadAsc(path);
            return ReadTif(path);
        }

        public void Write(string path)
        {
            if (path.EndsWith(".asc", StringComparison.OrdinalIgnoreCase)) WriteAsc(path);
            else WriteTif(path);
        }

        static Raster ReadAsc(string path)
        {
            var head = new Dictionary<string, double>();
            var values = new List<double>();
            foreach (var line in File.ReadLines(path))
            {
                var f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0) continue;
                if (char.IsLetter(f[0][0]) && f.Length == 2) { head[f[0].ToLowerInvariant()] = double.Parse(f[1], CultureInfo.InvariantCulture); continue; }
                foreach (var v in f) values.Add(double.Parse(v, CultureInfo.InvariantCulture));
            }
            int rows = (int)head["nrows"], cols = (int)head["ncols"];
            double cs = head["cellsize"];
            double west = head.ContainsKey("xllcorner") ? head["xllcorner"] : head["xllcenter"] - cs / 2;
            double south = head.ContainsKey("yllcorner") ? head["yllcorner"] : head["yllcenter"] - cs / 2;
            var r = new Raster(rows, cols, west, south + rows * cs, cs, 0);
            if (head.ContainsKey("nodata_value")) r.NoData = head["nodata_value"];
            for (int i = 0; i < Math.Min(values.Count, r.Data.Length); i++) r.Data[i] = values[i];
            return r;
        }

        void WriteAsc(string path)
        {
            var sb = new StringBuilder();
            var ci = CultureInfo.InvariantCulture;
            sb.AppendFormat(ci, "ncols {0}\nnrows {1}\nxllcorner {2}\nyllcorner {3}\ncellsize {4}\nNODATA_value {5}\n", Cols, Rows, West, North - Rows * CellSize, CellSize, NoData);
            for (int r = 0; r < Rows; r++)
            {
                for (int c = 0; c < Cols; c++) sb.Append(c == 0 ? "" : " ").Append(this[r, c].ToString("R", ci));
                sb.Append('\n');
            }
            File.WriteAllText(path, sb.ToString());
        }

        // Minimal GeoTIFF: one strip of 32-bit floats, ModelPixelScale + ModelTiepoint + GDAL_NODATA.
        void WriteTif(string path)
        {
            var nodata = Encoding.ASCII.GetBytes(NoData.ToString(CultureInfo.InvariantCulture) + "\0");
            var tags = new List<Tuple<ushort, ushort, uint, byte[]>>();
            Action<ushort, ushort, uint, byte[]> add = (t, type, n, v) => tags.Add(Tuple.Create(t, type, n, v));
            Func<uint, byte[]> u32 = v => BitConverter.GetBytes(v);
            Func<double[], byte[]> dbl = v => { var b = new byte[v.Length * 8]; for (int i = 0; i < v.Length; i++) BitConverter.GetBytes(v[i]).CopyTo(b, i * 8); return b; };
            int pixelBytes = Rows * Cols * 4;
            add(256, 4, 1, u32((uint)Cols)); add(257, 4, 1, u32((uint)Rows)); add(258, 3, 1, BitConverter.GetBytes((ushort)32));
            add(259, 3, 1, BitConverter.GetBytes((ushort)1)); add(262, 3, 1, BitConverter.GetBytes((ushort)1));
            add(273, 4, 1, u32(8)); add(277, 3, 1, BitConverter.GetBytes((ushort)1)); add(278, 4, 1, u32((uint)Rows));
            add(279, 4, 1, u32((uint)pixelBytes)); add(284, 3, 1, BitConverter.GetBytes((ushort)1)); add(339, 3, 1, BitConverter.GetBytes((ushort)3));
            add(33550, 12, 3, dbl(new[] { CellSize, CellSize, 0.0 }));
            add(33922, 12, 6, dbl(new[] { 0.0, 0.0, 0.0, West, North, 0.0 }));
            add(42113, 2, (uint)nodata.Length, nodata);
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(new byte[] { 0x49, 0x49, 42, 0 }); w.Write((uint)(8 + pixelBytes));
            foreach (var v in Data) w.Write((float)v);
            long ifd = ms.Position, extra = ifd + 2 + tags.Count * 12 + 4;
            var extraBytes = new MemoryStream();
            w.Write((ushort)tags.Count);
            foreach (var t in tags)
            {
                w.Write(t.Item1); w.Write(t.Item2); w.Write(t.Item3);
                if (t.Item4.Length <= 4) { var b = new byte[4]; t.Item4.CopyTo(b, 0); w.Write(b); }
                else { w.Write((uint)(extra + extraBytes.Length)); extraBytes.Write(t.Item4, 0, t.Item4.Length); }
            }
            w.Write((uint)0);
            w.Write(extraBytes.ToArray());
            w.Flush();
            File.WriteAllBytes(path, ms.ToArray());
        }

        static Raster ReadTif(string path)
        {
            var b = File.ReadAllBytes(path);
            if (b[0] != 0x49) throw new InvalidDataException("Only little-endian TIFF files are read: " + path);
            int ifd = BitConverter.ToInt32(b, 4), n = BitConverter.ToUInt16(b, ifd);
            var tag = new Dictionary<int, Tuple<int, int, int>>();   // type, count, value/offset position
            for (int i = 0; i < n; i++)
            {
                int p = ifd + 2 + i * 12, type = BitConverter.ToUInt16(b, p + 2), count = BitConverter.ToInt32(b, p + 4);
                int size = count * (type == 3 ? 2 : type == 12 ? 8 : type == 2 || type == 1 ? 1 : 4);
                tag[BitConverter.ToUInt16(b, p)] = Tuple.Create(type, count, size <= 4 ? p + 8 : BitConverter.ToInt32(b, p + 8));
            }
            Func<int, int, long> val = (t, k) => { var e = tag[t]; return e.Item1 == 3 ? BitConverter.ToUInt16(b, e.Item3 + 2 * k) : BitConverter.ToUInt32(b, e.Item3 + 4 * k); };
            Func<int, int, double> dv = (t, k) => BitConverter.ToDouble(b, tag[t].Item3 + 8 * k);
            // Compressed GeoTIFFs, which WhiteboxTools reads, are refused here.
            if (tag.ContainsKey(259) && val(259, 0) != 1) throw new InvalidDataException("Compressed TIFF is not read: " + path);
            int cols = (int)val(256, 0), rows = (int)val(257, 0), bits = (int)val(258, 0);
            int fmt = tag.ContainsKey(339) ? (int)val(339, 0) : 1;
            var r = new Raster(rows, cols, dv(33922, 3), dv(33922, 4), dv(33550, 0), 0);
            if (tag.ContainsKey(42113)) double.TryParse(Encoding.ASCII.GetString(b, tag[42113].Item3, tag[42113].Item2).TrimEnd('\0'), NumberStyles.Float, CultureInfo.InvariantCulture, out r.NoData);
            int k2 = 0;
            for (int s = 0; s < tag[273].Item2; s++)
            {
                long off = val(273, s), len = val(279, s);
                for (long p = off; p < off + len && k2 < r.Data.Length; p += bits / 8, k2++)
                    r.Data[k2] = fmt == 3 ? (bits == 64 ? BitConverter.ToDouble(b, (int)p) : BitConverter.ToSingle(b, (int)p))
                        : bits == 8 ? b[p] : bits == 16 ? (fmt == 2 ? BitConverter.ToInt16(b, (int)p) : BitConverter.ToUInt16(b, (int)p))
                        : (fmt == 2 ? BitConverter.ToInt32(b, (int)p) : (double)BitConverter.ToUInt32(b, (int)p));
            }
            return r;
        }
    }
}
