/*
 * Declares the AMBIENTE enumeration, whose first member NONE is its default value.
 */
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
	#region Enums
	public enum AMBIENTE { NONE, CD_PX, CD_SE, CD_RR }
	#endregion
}
