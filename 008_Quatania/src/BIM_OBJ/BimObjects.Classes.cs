/*
 * Declares the BIM object kinds as an enumeration, from terrain and drainage parts to structural,
 * rail and road elements.
 */
using System;
using System.Windows.Forms;

using IFCEXP_CDOBJ;
using Quatania.CDBIM_Objects;
using BIM_REGAPPS_MGD;

namespace BIM_OBJ

{
    #region BIM OBJECT CLASS


    /// <summary>
    /// Inside namespace BIM_OBJ this Type takes precedence over System.Type and IFCEXP_CDOBJ.Type,
    /// which are brought in by the using directives.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// First member, value 0, so default(Type) and unset fields read as NOT_DEFINED.
        /// </summary>
        NOT_DEFINED,
        TERRAIN,
        MANHOLE,
        PIPE,
        PIPE_CULVERT,
        PIPE_GUTTER,
        DUCT,
        PROXY,
        WALL,
        FOOTING,
        BASE,
        BINDER,
        USURA,
        PILE,
        BEAM,
        SLAB,
        PLATE,
        COLUMN,
        DECK,
        TENDON,
        BEARING,
        TRACKELEMENT,
        SLEEPER,
        BALLAST,
        RAILING,
        TENDONANCHOR,
        CABLE,
        CABLEFITTING,
        CARRIER,
        CARRIERFITTING,
        PIPEFITTING,
        COURSE,
        GUARDRAIL,
        SURFACEFEATURE,
        BARRIER,
        IMPACTDEVICE,
        SIGN,
        SIGNAL,
        KERB,
        RAIL,
        EARTHWORKCUT,
        EARTHWORKFILL,
        REINFORCEDSOIL,
        TEXTILE,
        BUILTELEMENT,
        GENERIC
    }

    #endregion

}
