/*
 * One named reference point of a point cloud, serialized as XML attributes inside JoinData's Pts
 * list and edited through the property grid. Coordinates are kept as strings exactly as entered,
 * so no number parsing or validation happens here. The flag and the weight decide whether the
 * point takes part in the rototranslation and how strongly it counts there.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PointCloudForm
{
	/// <summary>
	/// Summary description for PointData.
	/// </summary>
	[Serializable]
	[DisplayName("Punto")]
	public class PointData
	{
		/// <summary>
		/// Name and coordinates start as empty strings rather than null, so a new point serializes
		/// with empty attributes.
		/// </summary>
		private string _name = "";

		private string _x = "";
		private string _y = "";
		private string _z = "";

		/// <summary>
		/// A new point takes part by default, with a weight of 1.
		/// </summary>
		private bool _useinrotra = true;
		private double _weight = 1;

		/// <summary>
		/// XmlSerializer needs this constructor to rebuild points when reading.
		/// </summary>
		public PointData()
		{
		}
		
		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlAttribute]
		[CategoryAttribute("Dati punto")]
		[DescriptionAttribute("\tPunto della nuvola")]
		[DisplayName("\tNome")]
		public string Name 
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		
		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlAttribute]
		[CategoryAttribute("Dati punto")]
		[DescriptionAttribute("\tCoordinata X")]
		[DisplayName("\tX")]
		public string X 
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}

		
		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlAttribute]
		[CategoryAttribute("Dati punto")]
		[DescriptionAttribute("\tCoordinata Y")]
		[DisplayName("\tY")]
		public string Y 
		{
			get
			{
				return this._y;
			}
			set
			{
				this._y = value;
			}
		}

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlAttribute]
		[CategoryAttribute("Dati punto")]
		[DescriptionAttribute("\tCoordinata Z")]
		[DisplayName("\tZ")]
		public string Z 
		{
			get
			{
				return this._z;
			}
			set
			{
				this._z = value;
			}
		}

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlAttribute]
		[CategoryAttribute("Proprieta' punto")]
		[DescriptionAttribute("Usa il punto in rototraslazione")]
		[DisplayName("Utilizza il Punto")]
		public bool Useinrotra 
		{
			get
			{
				return this._useinrotra;
			}
			set
			{
				this._useinrotra = value;
			}
		}
		
		
		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlAttribute]
		[CategoryAttribute("Proprieta' punto")]
		[DescriptionAttribute("Importanza del punto in rototraslazione")]
		[DisplayName("Peso")]
		public double Weight 
		{
			get
			{
				return this._weight;
			}
			set
			{
				this._weight = value;
			}
		}
	} // end pt data class
}
