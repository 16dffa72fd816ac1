/*
 * Turns a block of map tiles into padded groups of tiles, each group sized to fit one output
 * image, and writes an encrypted georeference file for the covered area. UpdateTilesManager must
 * run first: it stores the tile list, zoom and corner tiles and derives the grid size that
 * CalculateSubTiles and SaveGeorefFile read. CalculateSubTiles pads that grid to whole multiples
 * of the image-to-tile ratio, asks the projection for the tiles of the padded area and groups them
 * per image. getTotalTilesAndImages gives the same counts for a lat/lng box without changing
 * stored state. GetCH supplies random characters for the key that SaveGeorefFile generates.
 */
using GMap.NET;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MapTiles
{
    public class TilesManager
    {
        List<GPoint> tilesPoints = new List<GPoint>();
        /// <summary>
        /// Pixel size of one tile. Image ratios divide by it, so a maximum image size smaller than
        /// a tile gives a ratio of zero and Math.DivRem throws.
        /// </summary>
        GSize tileSize = new GSize(256, 256);
        /// <summary>
        /// Zoom stored by UpdateTilesManager and used for every pixel to lat/lng conversion here.
        /// </summary>
        int zoom;
        GPoint ptMin;
        GPoint ptMax;
        /// <summary>
        /// Tile counts across and down, inclusive of both corner tiles.
        /// </summary>
        long x_COLS;
        long y_ROWS;
        /// <summary>
        /// Pixel width and height of the whole tile block, that is tile count times tile size.
        /// </summary>
        int totalTiles_W;
        int totalTiles_H;

        #region "property"
        public GSize TileSize
        {
            get
            {
                return tileSize;
            }

            set
            {
                tileSize = value;
            }
        }

        public GPoint PtMin
        {
            get
            {
                return ptMin;
            }

            set
            {
                ptMin = value;
            }
        }

        public GPoint PtMax
        {
            get
            {
                return ptMax;
            }

            set
            {
                ptMax = value;
            }
        }

        public long X_COLS
        {
            get
            {
                return x_COLS;
            }

            set
            {
                x_COLS = value;
            }
        }

        public long Y_ROWS
        {
            get
            {
                return y_ROWS;
            }

            set
            {
                y_ROWS = value;
            }
        }

        public int TotalTiles_W
        {
            get
            {
                return totalTiles_W;
            }

            set
            {
                totalTiles_W = value;
            }
        }

        public int TotalTiles_H
        {
            get
            {
                return totalTiles_H;
            }

            set
            {
                totalTiles_H = value;
            }
        }

        public List<GPoint> TilesPoints
        {
            get
            {
                return tilesPoints;
            }

            set
            {
                tilesPoints = value;
            }
        }
        #endregion

        /// <summary>
        /// Takes the first list element as the min corner and the last as the max corner, so the
        /// list must be non-empty and ordered that way. For example tiles (10,20) to (13,22) with
        /// 256-pixel tiles give 4 columns, 3 rows, and a 1024 by 768 pixel block.
        /// </summary>
        public void UpdateTilesManager(List<GPoint> _tilesPoints, GSize _tileSize, int _zoom)
        {
            tileSize = _tileSize;
            TilesPoints = _tilesPoints;
            zoom = _zoom;
            ptMin.X = TilesPoints[0].X;
            ptMax.X = TilesPoints[TilesPoints.Count - 1].X;
            ptMin.Y = TilesPoints[0].Y;
            ptMax.Y = TilesPoints[TilesPoints.Count - 1].Y;
            x_COLS = ptMax.X - ptMin.X + 1;
            y_ROWS = ptMax.Y - ptMin.Y + 1;
            totalTiles_H = (int)(y_ROWS * tileSize.Height);
            totalTiles_W = (int)(x_COLS * tileSize.Width);
        }

        internal bool SaveGeorefFile(List<GPoint> subtiles, PureProjection prj, string folder, string prefix)
        {
            GPoint ptMax1;
            GPoint ptMin1;
            GPoint pixel_topLeft;
            GPoint pixel_RightBottom;
            PointLatLng geoPixelsPoint_tl;
            PointLatLng geoPixelsPoint_br;
            PointLatLng geoPixelsPoint_bl;
            string geoPoint_tl;
            string geoPoint_bl;
            string geoPoint_br;
            CryptographyManager crypotManager;
            string TL_IV;
            string geoPoint_tl_crpt;
            string geoPoint_bl_crpt;
            string geoPoint_br_crpt;            
            string fullPathName;
            string sKEY = "";



            // The max corner is moved one tile down and right because a tile's pixel origin is its
            // top-left, so tile 14 starts at pixel 3584, the right edge of tile 13.
            ptMax1 = new GPoint(ptMax.X + 1, ptMax.Y + 1);
            ptMin1 = new GPoint(ptMin.X, ptMin.Y);
            pixel_topLeft = prj.FromTileXYToPixel(ptMin1);
            pixel_RightBottom = prj.FromTileXYToPixel(ptMax1);

            geoPixelsPoint_tl = prj.FromPixelToLatLng(pixel_topLeft, zoom);
            geoPixelsPoint_br = prj.FromPixelToLatLng(pixel_RightBottom, zoom);
            // The bottom-left corner is built from the bottom-right latitude and top-left
            // longitude.
            geoPixelsPoint_bl = new PointLatLng(geoPixelsPoint_br.Lat, geoPixelsPoint_tl.Lng);
            // A fixed en-US culture with a '.' separator keeps the numbers readable the same way
            // whatever the machine's culture is; each corner is written as "lng;lat" with ten
            // decimals.
            System.Globalization.CultureInfo us = new System.Globalization.CultureInfo("en-US");
            us.NumberFormat.NumberDecimalSeparator = ".";
            geoPoint_tl = String.Format(us, "{0:0.0000000000};{1:0.0000000000}", geoPixelsPoint_tl.Lng, geoPixelsPoint_tl.Lat);
            geoPoint_bl = String.Format(us, "{0:0.0000000000};{1:0.0000000000}", geoPixelsPoint_bl.Lng, geoPixelsPoint_bl.Lat);
            geoPoint_br = String.Format(us, "{0:0.0000000000};{1:0.0000000000}", geoPixelsPoint_br.Lng, geoPixelsPoint_br.Lat);
            // For example folder "out", prefix "m", zoom 12 and min tile (10,20) give
            // "out\m12_10x20.mrf".
            fullPathName = String.Format("{0}{1}_{2}x{3}.{4}", folder + "\\", prefix + zoom.ToString(), ptMin.X, ptMin.Y,"mrf");

            // Builds a 16-character key from GetCH; the key is passed through the one-argument
            // Encrypt and each corner string through the two-argument Encrypt with that key.
            for (int i = 0; i < 16; i++)
                sKEY += GetCH();

            // Encryption of the geoPixelsPoint

            crypotManager = new CryptographyManager();//encode

            // Encryption of KEY
            TL_IV = crypotManager.Encrypt(sKEY);

            // Encryption
            geoPoint_tl_crpt = crypotManager.Encrypt(geoPoint_tl, sKEY);
            geoPoint_bl_crpt = crypotManager.Encrypt(geoPoint_bl, sKEY);
            geoPoint_br_crpt = crypotManager.Encrypt(geoPoint_br, sKEY);

            try
            {
                FileStream writerFileStream = File.Open(fullPathName, FileMode.Create);
                BinaryWriter writerBinaryWriter = new BinaryWriter(writerFileStream, Encoding.ASCII);// create the writer

                // BinaryWriter writes each string with a length prefix, and each is followed by a
                // 32-bit int built from differences of corner tile coordinates.
                writerBinaryWriter.Write(TL_IV);
                writerBinaryWriter.Write((int)(ptMin.X - ptMax.Y));

                writerBinaryWriter.Write(geoPoint_tl_crpt);
                writerBinaryWriter.Write((int)(ptMin.Y - ptMax.X));

                writerBinaryWriter.Write(geoPoint_bl_crpt);
                writerBinaryWriter.Write((int)(ptMax.X - ptMin.Y));

                writerBinaryWriter.Write(geoPoint_br_crpt);
                writerBinaryWriter.Write((int)(ptMax.Y - ptMin.X));
                writerFileStream.Close();

                // try to open and decrypt

                FileStream readerFileStream = File.Open(fullPathName, FileMode.Open);
                BinaryReader readerBinaryWriter = new BinaryReader(readerFileStream, Encoding.ASCII);
                TL_IV = readerBinaryWriter.ReadString();
                readerBinaryWriter.ReadInt32();

                geoPoint_tl_crpt = readerBinaryWriter.ReadString();
                readerBinaryWriter.ReadInt32();

                geoPoint_bl_crpt = readerBinaryWriter.ReadString();
                readerBinaryWriter.ReadInt32();

                geoPoint_br_crpt = readerBinaryWriter.ReadString();
                readerFileStream.Close();
                sKEY = crypotManager.Decrypt(TL_IV);
                geoPoint_tl = crypotManager.Decrypt(geoPoint_tl_crpt, sKEY);
                geoPoint_bl = crypotManager.Decrypt(geoPoint_bl_crpt, sKEY);
                geoPoint_br = crypotManager.Decrypt(geoPoint_br_crpt, sKEY);
            }
            catch
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses local column and row counts, so stored state is left unchanged. X of the result is
        /// the tile count and Y the image count. For example 10 columns with 1024-pixel images and
        /// 256-pixel tiles give a ratio of 4, DivRem gives 2 remainder 2, so 3 images across.
        /// </summary>
        public GPoint getTotalTilesAndImages(PureProjection prj, PointLatLng TL, PointLatLng BR, int zoom, GSize maxImgSize)
        {
            GPoint ret;
            ret = new GPoint();

            GPoint pTL = prj.FromLatLngToPixel(TL, zoom);
            GPoint pBR = prj.FromLatLngToPixel(BR, zoom);
            GPoint selMinTile = prj.FromPixelToTileXY(pTL);
            GPoint selMaxTile = prj.FromPixelToTileXY(pBR);

            int numOfTilesTotal = (int)(((selMaxTile.X - selMinTile.X) + 1) * ((selMaxTile.Y - selMinTile.Y) + 1));

            long x_COLS = selMaxTile.X - selMinTile.X + 1;
            long y_ROWS = selMaxTile.Y - selMinTile.Y + 1;
            long horImgRatio = maxImgSize.Width / tileSize.Width;
            long verImgRatio = maxImgSize.Height / tileSize.Height;
            int reminder_x;
            int reminder_y;

            long x = Math.DivRem((int)x_COLS, (int)horImgRatio, out reminder_x);
            long y = Math.DivRem((int)y_ROWS, (int)verImgRatio, out reminder_y);

            if (reminder_x != 0)
                x++;

            if (reminder_y != 0)
                y++;

            ret.X = numOfTilesTotal;
            ret.Y = x * y;
            return ret;
        }

        /// <summary>
        /// Needs UpdateTilesManager first. Returns one list per output image, each holding
        /// horImgRatio times verImgRatio tiles, with blocks ordered by column index then row index.
        /// </summary>
        public List<List<GPoint>> CalculateSubTiles(GSize maxImgSize, PureProjection prj)
        {


            List<List<GPoint>> subtiles = new List<List<GPoint>>();
            long horImgRatio = maxImgSize.Width / tileSize.Width;
            long verImgRatio = maxImgSize.Height / tileSize.Height;
            int reminder_x;
            int reminder_y;

            long x = Math.DivRem((int)x_COLS, (int)horImgRatio, out reminder_x);
            long y = Math.DivRem((int)y_ROWS, (int)verImgRatio, out reminder_y);

            GPoint new_ptMin = new GPoint(ptMin.X, ptMin.Y);
            GPoint new_ptMax = new GPoint(ptMax.X, ptMax.Y);


            // Pads the columns to a multiple of the ratio. A small remainder splits the padding
            // over both sides, with the extra tile on the min side when it is odd; otherwise all
            // of it goes on the max side. With a ratio of 4, 9 columns have remainder 1 and
            // padding 3, so min moves 2 and max moves 1. With 10 columns, remainder 2 is not below
            // 2, so max moves 2.
            if (reminder_x != 0)
            {
                x++;
                if (reminder_x < horImgRatio / 2)
                {
                    long ratio = horImgRatio - reminder_x;
                    if (ratio % 2 == 0)
                    {
                        new_ptMin.X = ptMin.X - ratio / 2;
                        new_ptMax.X = ptMax.X + ratio / 2;
                    }
                    else
                    {
                        int val1 = (int)(ratio / 2);
                        int val2 = ((int)ratio) - val1;

                        new_ptMin.X = ptMin.X - val2;
                        new_ptMax.X = ptMax.X + val1;


                    }
                }
                else
                {
                    new_ptMin.X = ptMin.X;
                    new_ptMax.X = ptMax.X + horImgRatio - reminder_x;
                }
            }

            // Rows are padded by the same rule as the columns.
            if (reminder_y != 0)
            {
                y++;
                if (reminder_y < verImgRatio / 2)
                {
                    long ratio = verImgRatio - reminder_y;
                    if (ratio % 2 == 0)
                    {
                        new_ptMin.Y = ptMin.Y - ratio / 2;
                        new_ptMax.Y = ptMax.Y + verImgRatio / 2;
                    }
                    else
                    {
                        int val1 = (int)(ratio / 2);
                        int val2 = ((int)ratio) - val1;

                        new_ptMin.Y = ptMin.Y -  val2;
                        new_ptMax.Y = ptMax.Y + val1;


                    }
                }
                else
                {
                    new_ptMin.Y = ptMin.Y;
                    new_ptMax.Y = ptMax.Y + verImgRatio - reminder_y;
                }

            }


            // Calculate x and y AOI tiles
            GPoint new_pixel_tl = prj.FromTileXYToPixel(new_ptMin);
            GPoint new_pixel_rb = prj.FromTileXYToPixel(new_ptMax);

            PointLatLng new_geoPixelsPoint_tl = prj.FromPixelToLatLng(new_pixel_tl.X, new_pixel_tl.Y, zoom);
            PointLatLng new_geoPixelsPoint_rb = prj.FromPixelToLatLng(new_pixel_rb.X, new_pixel_rb.Y, zoom);
            RectLatLng rect = new RectLatLng(new_geoPixelsPoint_tl.Lat, new_geoPixelsPoint_tl.Lng, new_geoPixelsPoint_rb.Lng - new_geoPixelsPoint_tl.Lng, new_geoPixelsPoint_tl.Lat - new_geoPixelsPoint_rb.Lat);

            List<GPoint> tiles = prj.GetAreaTileList(rect, zoom, 0);
            new_ptMin.X = tiles[0].X;
            new_ptMax.X = tiles[tiles.Count - 1].X;
            new_ptMin.Y = tiles[0].Y;
            new_ptMax.Y = tiles[tiles.Count - 1].Y;

            for (int i = 0; i < x; i++)
            {
                for (int j = 0; j < y; j++)
                {
                    List<GPoint> points = new List<GPoint>();

                    // Inside each block the tile offsets run column by column, and each is looked
                    // up in the area list relative to the new min tile.
                    for (int tmpX = (int)(horImgRatio * i); tmpX < horImgRatio * (i + 1); tmpX++)
                    {
                        for (int tmpY = (int)(verImgRatio * j); tmpY < verImgRatio * (j + 1); tmpY++)
                        {
                            GPoint tmpDic = tiles.Find(p => p.X == (tmpX + new_ptMin.X) && p.Y == tmpY + new_ptMin.Y);
                            points.Add(tmpDic);
                        }
                    }
                    subtiles.Add(points);
                }
            }

            return subtiles;
        }

        /// <summary>
        /// Draws random bytes and rejects any at or above the largest multiple of range, so that
        /// every index is equally likely. The index is the byte modulo range. With the 75-character
        /// set, range is 74 and the limit is 222, so byte 230 is redrawn and byte 100 gives index
        /// 26.
        /// </summary>
        public char GetCH()
        {
            int range = chars.Length - 1;
            int limit = 256 - (256 % range);
            byte[] buffer = new byte[1];
            do
            {
                rand.GetBytes(buffer);
            }
            while (buffer[0] >= limit);
            int ch_ord = buffer[0] % range;
            return chars[ch_ord];
        }

        /// <summary>
        /// Character pool that GetCH draws from.
        /// </summary>
        string chars = "$%#@!*abcdefghijklmnopqrstuvwxyz1234567890?;:ABCDEFGHIJKLMNOPQRSTUVWXYZ^&-_";
        /// <summary>
        /// Cryptographic random source used by GetCH.
        /// </summary>
        private RandomNumberGenerator rand = RandomNumberGenerator.Create();

    }
}
