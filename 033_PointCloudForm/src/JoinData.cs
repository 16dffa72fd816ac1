/*
 * Holds one point cloud entry of a registration: the model's file name, folder, extension and tree
 * node label, plus a list of PointData items. Its attributes decide both what XmlSerializer writes
 * and what the property grid shows. The property grid, the tree view and the _pcloud_entId and
 * _idizf fields are marked XmlIgnore, so they are not saved and must be set again after loading.
 * ModelNameUITypeEditor fills ModelName, Modelpath and Extension from a chosen file and relabels
 * the selected tree node with NodeName.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PointCloudForm
{
	/// <summary>
	/// Summary description for JoinData.
	/// </summary>
	[Serializable]
	[DisplayName("Unione")]
	public class JoinData
	{
		[XmlIgnore]
		[Browsable(false)]
		public long _pcloud_entId;
		
		[XmlIgnore]
		[Browsable(false)]
		public Dizfs_namespaceMgd.IDizf _idizf;

		private string	_modelName = "";
		private string _modelpath = "";
		private string _nodeName = "";
		private int _isDest;
		private string extension;
		private PropertyGrid _pointdata_propgrid;
		private TreeView treeview;

		/// <summary>
		/// Starts empty rather than null, so Pts can be read and added to before any point exists.
		/// </summary>
		private ArrayList _pts = new ArrayList();

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create entries when reading
		/// PcDatas.
		/// </summary>
		public JoinData()
		{
		}

		public JoinData(PropertyGrid prop)
		{
			this.Pointdata_propgrid = prop;
		}

		public JoinData(PropertyGrid prop, string path)
		{
			this.Pointdata_propgrid = prop;
			this.Modelpath = path;
		}

#region property grid setup

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[Browsable(false)]
		public int IsDest
		{
			get
			{
				return this._isDest;
			}
			set
			{
				this._isDest = value;
			}
		}

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[CategoryAttribute("\t\tDati nuvola")]
		[DescriptionAttribute("Nome del file")]
		[DisplayName("\t\tNome")]
		[Editor(typeof(ModelNameUITypeEditor), typeof(UITypeEditor))]
		[ReadOnly(true)]
		public string ModelName 
		{
			// The leading tab characters in category and display names are invisible but sort
			// these entries ahead of the others in the grid.
			get
			{
				return this._modelName;
			}
			set
			{
				this._modelName = value;
			}
		}

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[CategoryAttribute("\t\tDati nuvola")]
		[DescriptionAttribute("Cartella della nuvola")]
		[DisplayName("\tDirectory")]
		[ReadOnly(true)]
		public string Modelpath 
		{
			get
			{
				return this._modelpath;
			}
			set
			{
				this._modelpath = value;
			}
		}

		[Browsable(false)]
		public string NodeName 
		{
			get
			{
				return this._nodeName;
			}
			set
			{
				this._nodeName = value;
			}
		}

		[Browsable(false)]
		public string Extension
		{
			get{return extension;}
			set{extension = value;}

		}

		/// <summary>
		/// Coordinate points.
		/// </summary>
		[XmlArray("Pts"), XmlArrayItem("PointData", typeof(PointData))]
		[Browsable(false)]
		[Editor(typeof(PtUIListBoxEditor), typeof(UITypeEditor))]
		public ArrayList Pts
		{
			// XmlArrayItem with typeof(PointData) tells the serializer what element to write and
			// read for each item of this untyped ArrayList.
			get{return _pts;}
			set{_pts = value;}
		}

		[XmlIgnore]
		[Browsable(false)]
		public PropertyGrid Pointdata_propgrid
		{
			get{return this._pointdata_propgrid;}
			set{this._pointdata_propgrid = value;}
		}
		
		[XmlIgnore]
		[Browsable(false)]
		public TreeView Treeview
		{
			get{return this.treeview;}
			set{this.treeview = value;}
		}
#endregion
	}
}
