/* Stand-in for cd_pdpro.arx (a 2D polyline draped on a DTM as a 3D polyline). */
#include "arx.h"
ARX_VOID_SLOT(Pol2dMod, (const void *handle, const void *layerDtm, int optAll), (handle, layerDtm, optAll))
ARX_REGISTER_BEGIN ARX_ENTRY(Pol2dMod) ARX_REGISTER_END
