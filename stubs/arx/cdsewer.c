/* Stand-in for cdsewer.arx: the 3D model of a sewer network (010); the SWMM input writer, report importer and node update (018). */
#include "arx.h"
ARX_SLOT(int, Create3DSewer, (const void *net, int resolveInterf, int fictNodes), (net, resolveInterf, fictNodes), 0)
ARX_VOID_SLOT(unmanagedWriteINP, (const void *file, const void *net), (file, net))
ARX_VOID_SLOT(unmanagedImportRPT, (const void *file), (file))
ARX_SLOT(int, unmanagedUpdateDynamic, (const void *handle, int evt, const void *cmd), (handle, evt, cmd), 0)
ARX_REGISTER_BEGIN ARX_ENTRY(Create3DSewer) ARX_ENTRY(unmanagedWriteINP) ARX_ENTRY(unmanagedImportRPT) ARX_ENTRY(unmanagedUpdateDynamic) ARX_REGISTER_END
