/*
 * Describes one image of a WMS request by its pixel size, its box in map units and its 1-based
 * grid position, and turns these into a file path. WMS_Manager fills the tiles, and DownloadMap
 * uses GetFile as the download target.
 */
using RaldaDor.WmsServiceClient.WmsEntities;
using System;

namespace galriDor
{
    public class WmsCoverageTile
    {
        private string dir = "";
        private string ext = "";
        private string layer = "";
        private int _W;
        private int _H;
        /// <summary>
        /// Box edges are in the map units of the request; up and right are the larger values.
        /// </summary>
        private double box_up;
        private double box_down;
        private double box_left;
        private double box_right;
        /// <summary>
        /// 1-based column and row in the tile grid; a single-tile request uses 1 and 1.
        /// </summary>
        private int col;
        private int row;

        public int W
        {
            get
            {
                return _W;
            }

            set
            {
                _W = value;
            }
        }

        public int H
        {
            get
            {
                return _H;
            }

            set
            {
                _H = value;
            }
        }

        public double Box_up
        {
            get
            {
                return box_up;
            }

            set
            {
                box_up = value;
            }
        }

        public double Box_down
        {
            get
            {
                return box_down;
            }

            set
            {
                box_down = value;
            }
        }

        public double Box_left
        {
            get
            {
                return box_left;
            }

            set
            {
                box_left = value;
            }
        }

        public double Box_right
        {
            get
            {
                return box_right;
            }

            set
            {
                box_right = value;
            }
        }

        public int Col
        {
            get
            {
                return col;
            }

            set
            {
                col = value;
            }
        }

        public int Row
        {
            get
            {
                return row;
            }

            set
            {
                row = value;
            }
        }

        public WmsCoverageTile(string _dir, string _ext,string selLayer)
        {
            dir = _dir;
            ext = _ext;
            layer = selLayer;
        }

        /// <summary>
        /// Joins the folder, grid position, cleaned layer name and extension, adding a backslash
        /// only when the folder lacks one. For example folder "out", Col 2, Row 1, layer
        /// "roads:main" and ".png" give "out\wms_2x1_roads_main.png" on Windows; an empty layer
        /// gives "wms_2x1_.png".
        /// </summary>
        public string GetFile()
        {
            string file = dir;
            string layerPart = ToFileNamePart(layer);
            if (file.EndsWith(@"\"))
                file = file + "wms_" + col + "x" + row + "_" +layerPart+ ext; 
            else
                file = file + @"\" + "wms_" + col + "x" + row + "_"+layerPart+ext;

            return file;
        
        }

        /// <summary>
        /// Same cleaning as WMS_Manager uses for legend names: each invalid file-name character
        /// becomes '_'.
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "";
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            char[] chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                    chars[i] = '_';
            }
            return new string(chars);
        }
        
    }
}
