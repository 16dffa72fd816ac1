// Stands in for DotSpatial 1.9 rasters (DotSpatial.Data Raster/IRaster/RasterBounds): GeoTIFF through BitMiracle.LibTiff.NET and ESRI ASCII grids.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using DotSpatial.Projections;
using DotSpatial.Topology;

namespace DotSpatial.Data
{
    public struct RcIndex
    {
        public int Row;
        public int Column;
        public RcIndex(int row, int column) { Row = row; Column = column; }
        public static RcIndex Empty { get { return new RcIndex(-1, -1); } }
    }

    /// <summary>Affine georeference of a grid: X = c0 + c1*col + c2*row, Y = c3 + c4*col + c5*row (cell corners).</summary>
    public class RasterBounds
    {
        public double[] AffineCoefficients { get; set; }
        public int NumRows { get; set; }
        public int NumColumns { get; set; }
        public RasterBounds(int rows, int cols, double[] affine) { NumRows = rows; NumColumns = cols; AffineCoefficients = affine; }
        public double CellWidth { get { return AffineCoefficients[1]; } }
        public double CellHeight { get { return -AffineCoefficients[5]; } }
        public RasterBounds Copy() { return new RasterBounds(NumRows, NumColumns, (double[])AffineCoefficients.Clone()); }

        public Coordinate CellTopLeft_ToProj(int row, int col)
        {
            var c = AffineCoefficients;
            return new Coordinate(c[0] + c[1] * col + c[2] * row, c[3] + c[4] * col + c[5] * row);
        }
        public Coordinate CellCenter_ToProj(int row, int col)
        {
            var c = AffineCoefficients;
            return new Coordinate(c[0] + c[1] * (col + 0.5) + c[2] * (row + 0.5), c[3] + c[4] * (col + 0.5) + c[5] * (row + 0.5));
        }
        /// <summary>The cell holding the location, or (-1,-1) when it lies outside the grid.</summary>
        public RcIndex ProjToCell(Coordinate location)
        {
            var c = AffineCoefficients;
            double det = c[1] * c[5] - c[2] * c[4];
            double dx = location.X - c[0], dy = location.Y - c[3];
            double col = (c[5] * dx - c[2] * dy) / det;
            double row = (c[1] * dy - c[4] * dx) / det;
            int r = (int)Math.Floor(row), k = (int)Math.Floor(col);
            if (r < 0 || k < 0 || r >= NumRows || k >= NumColumns) return RcIndex.Empty;
            return new RcIndex(r, k);
        }
        public Coordinate TopLeft() { return CellTopLeft_ToProj(0, 0); }
        public Coordinate TopRight() { return CellTopLeft_ToProj(0, NumColumns); }
        public Coordinate BottomLeft() { return CellTopLeft_ToProj(NumRows, 0); }
        public Coordinate BottomRight() { return CellTopLeft_ToProj(NumRows, NumColumns); }
        public Extent Extent
        {
            get
            {
                var pts = new[] { TopLeft(), TopRight(), BottomLeft(), BottomRight() };
                return new Extent(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Max(p => p.X), pts.Max(p => p.Y));
            }
        }
    }

    public class Extent
    {
        public double MinX, MinY, MaxX, MaxY;
        public Extent(double minX, double minY, double maxX, double maxY) { MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY; }
        public double Width { get { return MaxX - MinX; } }
        public double Height { get { return MaxY - MinY; } }
        public Extent Union(Extent o) { return o == null ? this : new Extent(Math.Min(MinX, o.MinX), Math.Min(MinY, o.MinY), Math.Max(MaxX, o.MaxX), Math.Max(MaxY, o.MaxY)); }
    }

    /// <summary>Cell values by [row, column].</summary>
    public class ValueGrid
    {
        readonly double[] data; readonly int cols;
        internal ValueGrid(double[] d, int c) { data = d; cols = c; }
        public double this[int row, int column]
        {
            get { return data[row * cols + column]; }
            set { data[row * cols + column] = value; }
        }
    }

    public interface IRaster
    {
        string Filename { get; set; }
        Type DataType { get; }
        int ByteSize { get; }
        int NumRows { get; }
        int NumColumns { get; }
        int StartRow { get; }
        int EndRow { get; }
        int StartColumn { get; }
        int EndColumn { get; }
        double CellWidth { get; }
        double CellHeight { get; }
        double NoDataValue { get; set; }
        double Minimum { get; }
        double Maximum { get; }
        RasterBounds Bounds { get; set; }
        ProjectionInfo Projection { get; set; }
        ValueGrid Value { get; }
        void GetStatistics();
        Coordinate CellToProj(RcIndex rc);
        RcIndex ProjToCell(Coordinate c);
        void Save();
        void Close();
    }

    public class Raster : IRaster
    {
        double[] data;
        public string Filename { get; set; }
        public Type DataType { get; private set; }
        public int NumRows { get; private set; }
        public int NumColumns { get; private set; }
        public int StartRow { get { return 0; } }
        public int EndRow { get { return NumRows - 1; } }
        public int StartColumn { get { return 0; } }
        public int EndColumn { get { return NumColumns - 1; } }
        public double NoDataValue { get; set; } = -9999;
        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
        public RasterBounds Bounds { get; set; }
        public ProjectionInfo Projection { get; set; } = new ProjectionInfo();
        public ValueGrid Value { get; private set; }
        public double CellWidth { get { return Bounds.CellWidth; } }
        public double CellHeight { get { return Bounds.CellHeight; } }
        /// <summary>Samples per pixel of the file (3 or 4 with 8-bit samples: an image rather than a grid).</summary>
        internal int Bands { get; private set; } = 1;
        public int ByteSize
        {
            get
            {
                if (DataType == typeof(byte) || DataType == typeof(sbyte)) return 1;
                if (DataType == typeof(short) || DataType == typeof(ushort)) return 2;
                if (DataType == typeof(int) || DataType == typeof(uint) || DataType == typeof(float)) return 4;
                return 8;
            }
        }

        Raster(int rows, int cols, Type type)
        {
            NumRows = rows; NumColumns = cols; DataType = type;
            data = new double[(long)rows * cols];
            Value = new ValueGrid(data, cols);
            Bounds = new RasterBounds(rows, cols, new double[] { 0, 1, 0, rows, 0, -1 });
        }

        public Coordinate CellToProj(RcIndex rc) { return Bounds.CellCenter_ToProj(rc.Row, rc.Column); }
        public RcIndex ProjToCell(Coordinate c) { return Bounds.ProjToCell(c); }

        public void GetStatistics()
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (double v in data)
            {
                if (v == NoDataValue || double.IsNaN(v)) continue;
                if (v < min) min = v;
                if (v > max) max = v;
            }
            if (min > max) { min = 0; max = 0; }
            Minimum = min; Maximum = max;
        }

        /// <summary>
        /// driverCode, numBands and options are ignored here and the raster exists only in memory
        /// until Save writes it, whereas DotSpatial passes all of them to its data manager, whose
        /// provider creates the file.
        /// </summary>
        public static IRaster CreateRaster(string name, string driverCode, int xSize, int ySize, int numBands, Type dataType, string[] options)
        {
            return new Raster(ySize, xSize, dataType) { Filename = name };
        }

        /// <summary>Opens a GeoTIFF (.tif/.tiff) or an ESRI ASCII grid (.asc).</summary>
        public static IRaster Open(string fileName)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("Raster not found", fileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            Raster r;
            if (ext == ".tif" || ext == ".tiff") r = ReadTiff(fileName);
            else if (ext == ".asc") r = ReadAsc(fileName);
            else throw new NotSupportedException("No raster provider for " + ext);
            r.Filename = fileName;
            if (r.Projection.EpsgCode == null && string.IsNullOrEmpty(r.Projection.ToEsriString()))
            {
                string prj = Path.ChangeExtension(fileName, ".prj");
                if (File.Exists(prj)) r.Projection = ProjectionInfo.FromEsriString(File.ReadAllText(prj));
            }
            r.GetStatistics();
            return r;
        }

        public void Save()
        {
            string ext = Path.GetExtension(Filename).ToLowerInvariant();
            if (ext == ".asc") WriteAsc(); else WriteTiff();
        }
        public void Close() { }

        #region ASC
        static Raster ReadAsc(string file)
        {
            var tokens = File.ReadAllText(file).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0; int ncols = 0, nrows = 0; double x = 0, y = 0, cell = 1, nodata = -9999; bool center = false;
            while (i < tokens.Length && char.IsLetter(tokens[i][0]))
            {
                string k = tokens[i].ToLowerInvariant(); double v = double.Parse(tokens[i + 1], CultureInfo.InvariantCulture);
                switch (k)
                {
                    case "ncols": ncols = (int)v; break;
                    case "nrows": nrows = (int)v; break;
                    case "xllcorner": x = v; break;
                    case "yllcorner": y = v; break;
                    case "xllcenter": x = v; center = true; break;
                    case "yllcenter": y = v; center = true; break;
                    case "cellsize": cell = v; break;
                    case "nodata_value": nodata = v; break;
                }
                i += 2;
            }
            if (center) { x -= cell / 2; y -= cell / 2; }
            var r = new Raster(nrows, ncols, typeof(float)) { NoDataValue = nodata };
            r.Bounds = new RasterBounds(nrows, ncols, new[] { x, cell, 0, y + nrows * cell, 0, -cell });
            for (int n = 0; n < r.data.Length && i < tokens.Length; n++, i++) r.data[n] = double.Parse(tokens[i], CultureInfo.InvariantCulture);
            return r;
        }

        void WriteAsc()
        {
            using (var sw = new StreamWriter(Filename))
            {
                var c = Bounds.AffineCoefficients; var ic = CultureInfo.InvariantCulture;
                sw.WriteLine("ncols " + NumColumns); sw.WriteLine("nrows " + NumRows);
                sw.WriteLine("xllcorner " + c[0].ToString(ic)); sw.WriteLine("yllcorner " + (c[3] + c[5] * NumRows).ToString(ic));
                sw.WriteLine("cellsize " + c[1].ToString(ic)); sw.WriteLine("NODATA_value " + NoDataValue.ToString(ic));
                for (int r = 0; r < NumRows; r++)
                    sw.WriteLine(string.Join(" ", Enumerable.Range(0, NumColumns).Select(k => data[r * NumColumns + k].ToString(ic))));
            }
        }
        #endregion

        #region GeoTIFF
        static Tiff.TiffExtendProc parentExtender;
        static bool registered;
        /// <summary>Makes LibTiff read and write the GeoTIFF and GDAL no-data tags (process wide, once).</summary>
        public static void RegisterGeoTiffTags()
        {
            lock (typeof(Raster))
            {
                if (registered) return;
                registered = true;
                parentExtender = Tiff.SetTagExtender(tif =>
                {
                    var info = new[] {
                        new TiffFieldInfo(TiffTag.GEOTIFF_MODELPIXELSCALETAG, -1, -1, TiffType.DOUBLE, FieldBit.Custom, false, true, "ModelPixelScale"),
                        new TiffFieldInfo(TiffTag.GEOTIFF_MODELTIEPOINTTAG, -1, -1, TiffType.DOUBLE, FieldBit.Custom, false, true, "ModelTiepoint"),
                        new TiffFieldInfo(TiffTag.GEOTIFF_MODELTRANSFORMATIONTAG, -1, -1, TiffType.DOUBLE, FieldBit.Custom, false, true, "ModelTransformation"),
                        new TiffFieldInfo(TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG, -1, -1, TiffType.SHORT, FieldBit.Custom, false, true, "GeoKeyDirectory"),
                        new TiffFieldInfo(TiffTag.GDAL_NODATA, -1, -1, TiffType.ASCII, FieldBit.Custom, true, false, "GDALNoDataValue"),
                    };
                    tif.MergeFieldInfo(info, info.Length);
                    parentExtender?.Invoke(tif);
                });
            }
        }

        static Raster ReadTiff(string file)
        {
            RegisterGeoTiffTags();
            using (Tiff t = Tiff.Open(file, "r"))
            {
                if (t == null) throw new IOException("Cannot open " + file);
                int w = t.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int h = t.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                int bps = t.GetField(TiffTag.BITSPERSAMPLE)?[0].ToInt() ?? 8;
                int spp = t.GetField(TiffTag.SAMPLESPERPIXEL)?[0].ToInt() ?? 1;
                int fmt = t.GetField(TiffTag.SAMPLEFORMAT)?[0].ToInt() ?? 1;
                int planar = t.GetField(TiffTag.PLANARCONFIG)?[0].ToInt() ?? 1;
                Type type = SampleType(bps, fmt);
                var r = new Raster(h, w, type) { Bands = spp };
                int bytes = bps / 8;
                int stride = planar == 1 ? spp : 1;
                if (t.IsTiled())
                {
                    int tw = t.GetField(TiffTag.TILEWIDTH)[0].ToInt(), th = t.GetField(TiffTag.TILELENGTH)[0].ToInt();
                    byte[] buf = new byte[t.TileSize()];
                    for (int ty = 0; ty < h; ty += th)
                        for (int tx = 0; tx < w; tx += tw)
                        {
                            t.ReadTile(buf, 0, tx, ty, 0, 0);
                            for (int yy = 0; yy < th && ty + yy < h; yy++)
                                for (int xx = 0; xx < tw && tx + xx < w; xx++)
                                    r.data[(ty + yy) * w + tx + xx] = Sample(buf, ((yy * tw) + xx) * stride * bytes, type);
                        }
                }
                else
                {
                    byte[] line = new byte[t.ScanlineSize()];
                    for (int y = 0; y < h; y++)
                    {
                        t.ReadScanline(line, y);
                        for (int x = 0; x < w; x++) r.data[y * w + x] = Sample(line, x * stride * bytes, type);
                    }
                }
                var nd = t.GetField(TiffTag.GDAL_NODATA);
                if (nd != null)
                {
                    double v; string s = nd.Length > 1 ? nd[1].ToString() : nd[0].ToString();
                    if (double.TryParse(s.Trim('\0', ' '), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) r.NoDataValue = v;
                }
                double[] affine = null;
                var scale = t.GetField(TiffTag.GEOTIFF_MODELPIXELSCALETAG);
                var tie = t.GetField(TiffTag.GEOTIFF_MODELTIEPOINTTAG);
                var trans = t.GetField(TiffTag.GEOTIFF_MODELTRANSFORMATIONTAG);
                if (scale != null && tie != null)
                {
                    double[] s = scale[1].ToDoubleArray(), p = tie[1].ToDoubleArray();
                    affine = new[] { p[3] - p[0] * s[0], s[0], 0, p[4] + p[1] * s[1], 0, -s[1] };
                }
                else if (trans != null)
                {
                    double[] m = trans[1].ToDoubleArray();
                    affine = new[] { m[3], m[0], m[1], m[7], m[4], m[5] };
                }
                else
                {
                    string tfw = Path.ChangeExtension(file, ".tfw");
                    if (File.Exists(tfw))
                    {
                        var l = File.ReadAllLines(tfw).Where(s => s.Trim() != "").Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                        affine = new[] { l[4] - l[0] / 2 - l[2] / 2, l[0], l[2], l[5] - l[1] / 2 - l[3] / 2, l[1], l[3] };
                    }
                }
                if (affine != null) r.Bounds = new RasterBounds(h, w, affine);
                var keys = t.GetField(TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG);
                if (keys != null)
                {
                    short[] k = keys[1].ToShortArray();
                    for (int i = 4; i + 3 < k.Length; i += 4)
                        if ((k[i] == 3072 || k[i] == 2048) && k[i + 1] == 0 && k[i + 3] > 0 && k[i + 3] != 32767)
                        { r.Projection = ProjectionInfo.FromEpsgCode((ushort)k[i + 3]); if (k[i] == 3072) break; }
                }
                return r;
            }
        }

        static Type SampleType(int bps, int fmt)
        {
            if (fmt == 3) return bps == 64 ? typeof(double) : typeof(float);
            if (bps == 8) return typeof(byte);
            if (bps == 16) return fmt == 2 ? typeof(short) : typeof(ushort);
            if (bps == 32) return fmt == 2 ? typeof(int) : typeof(uint);
            return typeof(double);
        }

        static double Sample(byte[] b, int o, Type t)
        {
            if (t == typeof(byte)) return b[o];
            if (t == typeof(short)) return BitConverter.ToInt16(b, o);
            if (t == typeof(ushort)) return BitConverter.ToUInt16(b, o);
            if (t == typeof(int)) return BitConverter.ToInt32(b, o);
            if (t == typeof(uint)) return BitConverter.ToUInt32(b, o);
            if (t == typeof(float)) return BitConverter.ToSingle(b, o);
            return BitConverter.ToDouble(b, o);
        }

        void WriteTiff()
        {
            Type t = DataType;
            int bytes = ByteSize;
            RegisterGeoTiffTags();
            int fmt = (t == typeof(float) || t == typeof(double)) ? 3 : (t == typeof(short) || t == typeof(int)) ? 2 : 1;
            using (Tiff tif = Tiff.Open(Filename, "w"))
            {
                tif.SetField(TiffTag.IMAGEWIDTH, NumColumns);
                tif.SetField(TiffTag.IMAGELENGTH, NumRows);
                tif.SetField(TiffTag.BITSPERSAMPLE, bytes * 8);
                tif.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tif.SetField(TiffTag.SAMPLEFORMAT, fmt);
                tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tif.SetField(TiffTag.ROWSPERSTRIP, 1);
                var c = Bounds.AffineCoefficients;
                tif.SetField(TiffTag.GEOTIFF_MODELPIXELSCALETAG, 3, new double[] { c[1], -c[5], 0 });
                tif.SetField(TiffTag.GEOTIFF_MODELTIEPOINTTAG, 6, new double[] { 0, 0, 0, c[0], c[3], 0 });
                if (Projection?.EpsgCode != null)
                {
                    int code = Projection.EpsgCode.Value;
                    short[] keys = Projection.IsLatLon
                        ? new short[] { 1, 1, 0, 2, 1024, 0, 1, 2, 2048, 0, 1, (short)code }
                        : new short[] { 1, 1, 0, 2, 1024, 0, 1, 1, 3072, 0, 1, (short)code };
                    tif.SetField(TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG, keys.Length, keys);
                }
                tif.SetField(TiffTag.GDAL_NODATA, NoDataValue.ToString(CultureInfo.InvariantCulture));
                byte[] line = new byte[NumColumns * bytes];
                for (int r = 0; r < NumRows; r++)
                {
                    for (int k = 0; k < NumColumns; k++)
                    {
                        double v = data[r * NumColumns + k]; byte[] b;
                        if (t == typeof(byte)) { line[k] = (byte)v; continue; }
                        else if (t == typeof(short)) b = BitConverter.GetBytes((short)v);
                        else if (t == typeof(ushort)) b = BitConverter.GetBytes((ushort)v);
                        else if (t == typeof(int)) b = BitConverter.GetBytes((int)v);
                        else if (t == typeof(uint)) b = BitConverter.GetBytes((uint)v);
                        else if (t == typeof(float)) b = BitConverter.GetBytes((float)v);
                        else b = BitConverter.GetBytes(v);
                        Buffer.BlockCopy(b, 0, line, k * bytes, bytes);
                    }
                    tif.WriteScanline(line, r);
                }
            }
        }
        #endregion
    }
}
