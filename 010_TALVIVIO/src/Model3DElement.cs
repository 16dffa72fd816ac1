/*
 * Plain data holders for the Model3D index. Each Model3DElement is one drawing entity tagged with
 * the layer, block, object id and tracciato key that Model3D groups by. BlockIds lists the object
 * ids for one block name, as stored in LayBlock_ids.
 */
using Quatania.CADInterfaceMgd;
using System.Collections.Generic;

namespace TALVIVIO
{
    public class Model3DElement
    {
        private string layer = "";
        public string Layer { get { return layer; } set { layer = value; } }

        private int obj3DId;
        public int Obj3DId { get { return obj3DId; } set { obj3DId = value; } }

        private IEntityIDMgd entID;
        public IEntityIDMgd EntID { get { return entID; } set { entID = value; } }

        private string tracInternalName = "";
        public string TracInternalName { get { return tracInternalName; } set { tracInternalName = value; } }

        /// <summary>
        /// Only elements with this flag set are returned by Model3D.GetAllUsedObjectsElements.
        /// </summary>
        private bool isUsed = false;
        public bool IsUsed { get { return isUsed; } set { isUsed = value; } }

        private int colorIndex = 7;
        public int ColorIndex { get { return colorIndex; } set { colorIndex = value; } }

        private string blocco = "";
        public string Blocco { get { return blocco; } set { blocco = value; } }

        /// <summary>
        /// Model3D uses the largest Prog among an object's elements as that object's length.
        /// </summary>
        private double prog = 0;
        public double Prog { get { return prog; } set { prog = value; } }

    }

    public class BlockIds
    {
        private string blockName = "";
        public string BlockName { get { return blockName; } set { blockName = value; } }
        /// <summary>
        /// The order of these ids sets the order of the groups that GetTracLayerObjectElements
        /// returns.
        /// </summary>
        private List<int> ids = new List<int>();
        public List<int> Ids { get { return ids; } set { ids = value; } }
    }
}
