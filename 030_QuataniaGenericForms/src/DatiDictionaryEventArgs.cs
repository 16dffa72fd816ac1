/*
 * Event data carrying one DatoMgd, fixed at construction, plus Cancel, ForceUpdate and SubType
 * values that handlers can set and the raising code can read back.
 */
using Quatania.GenericDatoMgd;
using System;

namespace Quatania.GenericForms
{
    public class DatiDictionaryEventArgs : EventArgs
    {
        DatoMgd _dato;
        int _subType;
        /// <summary>
        /// Both flags start false unless a handler sets them.
        /// </summary>
        bool _cancel = false;
        bool _forceUpdate = false;        
        public bool ForceUpdate { get => _forceUpdate; set => _forceUpdate = value; }

        public DatiDictionaryEventArgs(DatoMgd dato) {
            _dato = dato;
        }
        public DatoMgd Dato { get { return _dato; } }

        public int SubType { get => _subType; set => _subType = value; }

        public bool Cancel { get => _cancel; set => _cancel = value; }
    }

}
