// Stand-in for the LAS reading/writing inside LAStools and WhiteboxTools: LAS 1.2 files, point formats 0-3.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LasStandIn
{
    public class LasPoint
    {
        public double X, Y, Z;
        public byte[] Raw;   // the whole point record; X/Y/Z are re-encoded on write
        public int Intensity { get { return BitConverter.ToUInt16(Raw, 12); } set { var b = BitConverter.GetBytes((ushort)value); Raw[12] = b[0]; Raw[13] = b[1]; } }
        public int ReturnNumber { get { return Raw[14] & 7; } set { Raw[14] = (byte)((Raw[14] & ~7) | (value & 7)); } }
        public int NumberOfReturns { get { return (Raw[14] >> 3) & 7; } set { Raw[14] = (byte)((Raw[14] & ~0x38) | ((value & 7) << 3)); } }
        public int Classification { get { return Raw[15] & 31; } set { Raw[15] = (byte)((Raw[15] & ~31) | (value & 31)); } }
    }

    public class LasFile
    {
        public static readonly int[] RecordLength = { 20, 28, 26, 34 };
        public byte Format;
        public int RecordLen;
        public double[] Scale = { 0.001, 0.001, 0.001 };
        public double[] Offset = { 0, 0, 0 };
        public string SystemId = "", Software = "";
        public List<byte[]> Vlrs = new List<byte[]>();
        public int NumberOfVlrs;
        public List<LasPoint> Points = new List<LasPoint>();
        public double MinX, MaxX, MinY, MaxY, MinZ, MaxZ;
        public int VersionMajor = 1, VersionMinor = 2;

        public LasFile(byte format)
        {
            Format = format;
            RecordLen = RecordLength[format];
        }

        /// <summary>Empty file with the same format, scale, offset and VLRs.</summary>
        public LasFile(LasFile like) : this(like.Format)
        {
            RecordLen = like.RecordLen;
            Scale = (double[])like.Scale.Clone();
            Offset = (double[])like.Offset.Clone();
            Vlrs = like.Vlrs;
            NumberOfVlrs = like.NumberOfVlrs;
            SystemId = like.SystemId;
        }

        public LasPoint NewPoint(double x, double y, double z)
        {
            return new LasPoint { X = x, Y = y, Z = z, Raw = new byte[RecordLen] };
        }

        static string Text(byte[] b, int start, int len)
        {
            return Encoding.ASCII.GetString(b, start, len).TrimEnd('\0', ' ');
        }

        public static LasFile Read(string path)
        {
            var data = File.ReadAllBytes(path);
            if (data.Length < 227 || Encoding.ASCII.GetString(data, 0, 4) != "LASF")
                throw new InvalidDataException("Not a LAS file: " + path);
            byte format = data[104];
            if ((format & 0xC0) != 0)
                throw new InvalidDataException("Compressed point data (LAZ) is not supported: " + path);
            if (format > 3)
                throw new InvalidDataException("Point format " + format + " is not supported: " + path);
            var las = new LasFile(format);
            las.VersionMajor = data[24];
            las.VersionMinor = data[25];
            las.SystemId = Text(data, 26, 32);
            las.Software = Text(data, 58, 32);
            int headerSize = BitConverter.ToUInt16(data, 94);
            int offsetToPoints = (int)BitConverter.ToUInt32(data, 96);
            las.NumberOfVlrs = (int)BitConverter.ToUInt32(data, 100);
            las.RecordLen = BitConverter.ToUInt16(data, 105);
            long count = BitConverter.ToUInt32(data, 107);
            for (int i = 0; i < 3; i++)
            {
                las.Scale[i] = BitConverter.ToDouble(data, 131 + 8 * i);
                las.Offset[i] = BitConverter.ToDouble(data, 155 + 8 * i);
            }
            las.MaxX = BitConverter.ToDouble(data, 179); las.MinX = BitConverter.ToDouble(data, 187);
            las.MaxY = BitConverter.ToDouble(data, 195); las.MinY = BitConverter.ToDouble(data, 203);
            las.MaxZ = BitConverter.ToDouble(data, 211); las.MinZ = BitConverter.ToDouble(data, 219);
            int pos = headerSize;
            for (int i = 0; i < las.NumberOfVlrs && pos + 54 <= offsetToPoints; i++)
            {
                int len = 54 + BitConverter.ToUInt16(data, pos + 20);
                var vlr = new byte[len];
                Array.Copy(data, pos, vlr, 0, len);
                las.Vlrs.Add(vlr);
                pos += len;
            }
            las.NumberOfVlrs = las.Vlrs.Count;
            pos = offsetToPoints;
            for (long i = 0; i < count && pos + las.RecordLen <= data.Length; i++, pos += las.RecordLen)
            {
                var raw = new byte[las.RecordLen];
                Array.Copy(data, pos, raw, 0, las.RecordLen);
                las.Points.Add(new LasPoint
                {
                    Raw = raw,
                    X = BitConverter.ToInt32(raw, 0) * las.Scale[0] + las.Offset[0],
                    Y = BitConverter.ToInt32(raw, 4) * las.Scale[1] + las.Offset[1],
                    Z = BitConverter.ToInt32(raw, 8) * las.Scale[2] + las.Offset[2],
                });
            }
            return las;
        }

        /// <summary>Takes a point of another file into this file's format (common fields kept).</summary>
        public LasPoint Adopt(LasPoint p)
        {
            if (p.Raw.Length == RecordLen) return p;
            var q = NewPoint(p.X, p.Y, p.Z);
            Array.Copy(p.Raw, q.Raw, 20);
            return q;
        }

        public void Write(string path)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            int vlrBytes = 0;
            Vlrs.ForEach(v => vlrBytes += v.Length);
            var byReturn = new uint[5];
            if (Points.Count > 0)
            {
                MinX = MinY = MinZ = double.MaxValue;
                MaxX = MaxY = MaxZ = double.MinValue;
            }
            else MinX = MinY = MinZ = MaxX = MaxY = MaxZ = 0;
            foreach (var p in Points)
            {
                MinX = Math.Min(MinX, p.X); MaxX = Math.Max(MaxX, p.X);
                MinY = Math.Min(MinY, p.Y); MaxY = Math.Max(MaxY, p.Y);
                MinZ = Math.Min(MinZ, p.Z); MaxZ = Math.Max(MaxZ, p.Z);
                int r = p.ReturnNumber;
                if (r >= 1 && r <= 5) byReturn[r - 1]++;
            }
            w.Write(Encoding.ASCII.GetBytes("LASF"));
            w.Write((ushort)0); w.Write((ushort)0); w.Write(new byte[16]);
            // Every write stamps version 1.2 and a 227-byte 1.2 header, whatever VersionMajor and
            // VersionMinor were read, so a 1.3 or 1.4 input comes out as 1.2, unlike LAStools,
            // which keeps the input's version.
            w.Write((byte)1); w.Write((byte)2);
            w.Write(Fixed(SystemId, 32)); w.Write(Fixed(Software == "" ? "WhiteboxTools" : Software, 32));
            w.Write((ushort)DateTime.Now.DayOfYear); w.Write((ushort)DateTime.Now.Year);
            w.Write((ushort)227); w.Write((uint)(227 + vlrBytes)); w.Write((uint)Vlrs.Count);
            w.Write(Format); w.Write((ushort)RecordLen); w.Write((uint)Points.Count);
            foreach (var n in byReturn) w.Write(n);
            foreach (var s in Scale) w.Write(s);
            foreach (var o in Offset) w.Write(o);
            w.Write(MaxX); w.Write(MinX); w.Write(MaxY); w.Write(MinY); w.Write(MaxZ); w.Write(MinZ);
            Vlrs.ForEach(v => w.Write(v));
            foreach (var p in Points)
            {
                Array.Copy(BitConverter.GetBytes((int)Math.Round((p.X - Offset[0]) / Scale[0])), 0, p.Raw, 0, 4);
                Array.Copy(BitConverter.GetBytes((int)Math.Round((p.Y - Offset[1]) / Scale[1])), 0, p.Raw, 4, 4);
                Array.Copy(BitConverter.GetBytes((int)Math.Round((p.Z - Offset[2]) / Scale[2])), 0, p.Raw, 8, 4);
                w.Write(p.Raw, 0, RecordLen);
            }
            w.Flush();
            File.WriteAllBytes(path, ms.ToArray());
        }

        static byte[] Fixed(string s, int len)
        {
            var b = new byte[len];
            var t = Encoding.ASCII.GetBytes(s ?? "");
            Array.Copy(t, b, Math.Min(len, t.Length));
            return b;
        }
    }
}
