/*
 * Converts points and strings between managed objects and native buffers, using Module1 helpers to
 * read and write point coordinates.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
namespace Quatania.CADUtilsMgd
{
	public class CADConvertMgd
	{
		public static unsafe void FromMgd(Point3DMgd pntMgd, [Out] [Optional] Dii_GePoint3d* pnt)
		{
			// A null managed point leaves *pnt unchanged.
			if ((object)pntMgd != null)
			{
				Module1.SetCoordinates(pnt, pntMgd.x, pntMgd.y, pntMgd.z);
			}
		}
		public static unsafe void ToMgd([Out] [Optional] Dii_GePoint3d* pnt, out Point3DMgd pntMgd)
		{
			// Coordinate slots 0, 1 and 2 become x, y and z, so pnt must point to a valid point.
			pntMgd = new Point3DMgd(*Module1.Coordinate(pnt, 0u), *Module1.Coordinate(pnt, 1u), *Module1.Coordinate(pnt, 2u));
		}
		public static unsafe void ToMgd(char* str, ref string strMgd)
		{
			strMgd = new string(str);
		}
	}
}
