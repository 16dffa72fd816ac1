/*
 * Names integer codes for series and data-point attributes; every member has an explicit value, so
 * reordering members leaves the numbers unchanged.
 */
using Quatania.CDFoundationMix.Serie;


namespace Quatania.CDFoundationMix.Serie
{
	public enum SERIE_DATA
	{
		CODE =	1,
		CDCOLOR =  2,
		LINETYPE = 3,
		DATA_POINT_APPEND = 4,
		DATA_POINT = 5,
		DATA_POINT_X = 6,
		DATA_POINT_Y = 7,
		DATA_POINT_EXTRA_Y =  8,
		DATA_POINT_ELEMTYPE = 9,
		POINT_COLOR = 10,
		POINT_DESCRIPTION = 11,
		POINT_DESC_POS = 12,
		POINT_STATE = 13,
		DATA_COUNT = 14,
		PROCEDURE_DESC = 15,
		/// <summary>
		/// Values 16 and 21 have no member, so casting either to this enum yields an unnamed value.
		/// </summary>
		PROCEDURE_CHARTTYPE = 17,
		PROCEDURE_CHARTTYPE_COUNT = 18,
		PROCEDURE_CHARTSUBTYPE = 19,
		PROCEDURE_CHARTSUBTYPE_COUNT = 20,
		CDCOLORARGB = 22,
		DESCRIPTION = 23
	}
}
