/*
 * Gives out four shared CAD utility objects through static getters that build them on first use.
 */
using Quatania.CADInterfaceMgd;
using Quatania.CADUtilsMgd;
namespace Quatania.CADFactoryMgd {
    public class CADFactory {
        private static IEntityUtilsMgd _entUtils;
        private static ITableUtilsMgd _tableUtils;
        private static IGeneralUtilsMgd _generalUtils;
        private static IModelingUtilsMgd _modelingUtils;

        /// <summary>
        /// Sets all four fields in one step, so whichever getter runs first also fills the other
        /// three, and their later null checks pass without rebuilding.
        /// </summary>
        private static void InitUtils() {
            _entUtils = new EntityUtilsMgd();
            _tableUtils = new TableUtilsMgd();
            _generalUtils = new GeneralUtilsMgd();
            _modelingUtils = new ModelingUtilsMgd();
        }
        public static IEntityUtilsMgd GetEntityUtils() {
            // Null means nothing has been built yet; once set, this field is returned as is on
            // every later call.
            if (_entUtils == null) {
                InitUtils();
            }
            return _entUtils;
        }
        public static ITableUtilsMgd GetTableUtils() {
            if (_tableUtils == null) {
                InitUtils();
            }
            return _tableUtils;
        }
        public static IGeneralUtilsMgd GetGeneralUtils() {
            if (_generalUtils == null) {
                InitUtils();
            }
            return _generalUtils;
        }
        public static IModelingUtilsMgd GetModelingUtils() {
            if (_modelingUtils == null) {
                InitUtils();
            }
            return _modelingUtils;
        }
    }
}
