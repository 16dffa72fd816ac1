/* Stand-in for cdpbdtmp.arx (the area of a closed polyline as 3D faces on a DTM). */
#include "arx.h"
ARX_VOID_SLOT(InternalDtmPoly, (const void *handle, const void *layerDtm), (handle, layerDtm))
ARX_REGISTER_BEGIN ARX_ENTRY(InternalDtmPoly) ARX_REGISTER_END
