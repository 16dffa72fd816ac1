/*
 * Holds static, application-wide references so any form can reach the one shared list-view subject
 * and the current instance of each form type; every form field starts as null until assigned.
 */
namespace PointCloudForm
{
	public class CRunningFormReference
	{
		public static CListViewSubject listViewSubject = new CListViewSubject();
		public static CLoaderForm loaderForm = null;
		public static CLoaderThreadForm loaderThreadForm = null;
		public static CSelectorForm selectorForm = null;
		public static CSetterForm setterForm = null;
		public static CTriangulatorForm triangulatorForm = null;
		public static CTriangulatorThreadForm triangulatorThreadForm = null;
        public static CIsoThreadForm isocurveThreadForm = null;
        public static CGeorefForm georefForm = null;
			public static PointCloud_zfcleaForm cleaForm = null;
	}
}
