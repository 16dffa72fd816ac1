/*
 * Numbers the exportable object kinds and adds alternate names for several of them.
 */
using System;
using System.Windows.Forms;


namespace IFCEXP_CDOBJ
{
    #region Enumerators

    public enum Type
    {
        /// <summary>
        /// Leading zeros are plain decimal in C#, so 008 is 8.
        /// </summary>
        SEWER = 001,
        SEWER_JUNC = 002,
        SEWER_COND = 003,
        CULVERT = 004,
        OBJ3D = 005,
        POLYLINE = 006,
        POINT = 007,
        ALIGNMENT = 008,
        NET = 009,
        NET_JUNC = 010,
        NET_LINK = 011,
        /// <summary>
        /// Aliases share a value, so ToString on that value may give either name.
        /// </summary>
        Nodo = SEWER_JUNC,
        Ramo = SEWER_COND,
        Node = NET_JUNC,
        Link = NET_LINK,
    }

    #endregion
}
