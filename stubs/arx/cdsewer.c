/* Stand-in for cdsewer.arx: the 3D model of a sewer network (010). */
#include "arx.h"
ARX_SLOT(int, Create3DSewer, (const void *net, int resolveInterf, int fictNodes), (net, resolveInterf, fictNodes), 0)
ARX_REGISTER_BEGIN ARX_ENTRY(Create3DSewer) ARX_REGISTER_END
