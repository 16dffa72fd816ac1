/* Stand-in for pcvolvel.arx (volumes of design meshes against a DTM). */
#include "arx.h"
ARX_SLOT(int, CalculateMeshDTMVolume, (const void *mesh, const void *layerDtm), (mesh, layerDtm), -1)
ARX_REGISTER_BEGIN ARX_ENTRY(CalculateMeshDTMVolume) ARX_REGISTER_END
