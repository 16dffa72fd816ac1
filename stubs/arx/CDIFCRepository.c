/* Stand-in for CDIFCRepository.arx as 010 names it: the 3D model of a culvert. */
#include "arx.h"
ARX_SLOT(int, Create3DCulvert, (const void *handle), (handle), 0)
ARX_SLOT(int, Delete3DCulverts, (void), (), 0)
ARX_REGISTER_BEGIN ARX_ENTRY(Create3DCulvert) ARX_ENTRY(Delete3DCulverts) ARX_REGISTER_END
