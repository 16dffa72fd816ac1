/* Stand-in for epa-cd.arx: the EPANET input writer and report importer (018). */
#include "arx.h"
ARX_SLOT(int, ScriviInp, (const void *file, const void *net), (file, net), 0)
ARX_SLOT(int, ImportaRpt, (const void *file, const void *net), (file, net), 0)
ARX_REGISTER_BEGIN ARX_ENTRY(ScriviInp) ARX_ENTRY(ImportaRpt) ARX_REGISTER_END
