/*
 * Gathers one set of values in public fields: an ITracciato with its _init_prog and _end_prog
 * numbers, an IProfilo, section polyline and bulge lists, model name and path, a band that
 * defaults to 1.0, and colour entries.
 */
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Tracciato;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PointCloudForm
{
    public class CleaData
    {



        public ITracciato _tracciato;
        public double _init_prog;
        public double _end_prog;
        public IProfilo _profile;
        public ArrayList _secpolylist;
        public ArrayList _secpolyBulges;

        public string _modelName = "";
        public string _modelpath = "";
        public double _band = 1.0;

        public List<ColorData> _colors;

        private bool _pointsColor;

        public bool PointsColor
        {
            get { return _pointsColor; }
            set { _pointsColor = value; }
        }
        public CleaData()
        {
            // _colors has no initializer, so this branch always runs and every new instance starts
            // with an empty, non-null colour list.
            if (_colors == null)
            {
                _colors = new List<ColorData>();
            }
        }
    }
}
