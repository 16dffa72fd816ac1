/* Stand-in for CDIFCRepository.arx as 010 names it (the 3D model of a culvert) and as 013 names it, cdifcrepository.arx
   (the IFC model: export, import); the same module is built under both names. */
#include "arx.h"
#include <stdint.h>
ARX_SLOT(int, Create3DCulvert, (const void *handle), (handle), 0)
ARX_SLOT(int, Delete3DCulverts, (void), (), 0)

/* The callers' Settings struct (013 Settings.cs), passed by value; handed on by address. */
typedef const uint16_t *wstr;
typedef struct {
    int32_t representationType; uint8_t isFull, isCDPunto; double pointThick, polyThick; uint8_t isPolyPntSolid;
    wstr givenName, familyName, organization, ifcVer;
    uint8_t importExistProp, importExistGeom, importNew, alignment_offset, isTraslazione;
    double X_vect, Y_vect, Z_vect; int32_t import3DRepresentionType, spaceDecomposition; uint8_t splitLV_ByLayer;
} Settings;

#define BY_ADDRESS(name, params, fparams, args)                 \
    static int (*name##_fn) fparams;                            \
    int name params { return name##_fn ? name##_fn args : 0; }

BY_ADDRESS(unmanagedInitIFCModel, (wstr name, Settings s), (wstr, const Settings *), (name, &s))
BY_ADDRESS(unmanagedAddElementToIFCModel, (int type, wstr value, Settings s, wstr space), (int, wstr, const Settings *, wstr), (type, value, &s, space))
BY_ADDRESS(unmanagedReadIFC, (wstr file, Settings s, int *count), (wstr, const Settings *, int *), (file, &s, count))
BY_ADDRESS(unmanagedImportIfcModel, (Settings s), (const Settings *), (&s))
ARX_SLOT(int, unmanagedFinalizeIFCModel, (int type), (type), 0)
ARX_SLOT(int, unmanagedWriteIFC, (wstr file), (file), 0)
ARX_SLOT(int, unmanagedGetIfcImpElementName, (int i, uint16_t *name), (i, name), 0)
ARX_SLOT(int, unmanagedRemoveIfcImpElementName, (int i), (i), 0)
ARX_SLOT(int, unmanagedSetIfcImpElementName, (int i, wstr name), (i, name), 0)
ARX_SLOT(int, unmanagedFreeModel, (void), (), 0)
ARX_SLOT(int, unmanagedGetIfcElementsCount, (int *exists, int *news), (exists, news), 0)
ARX_SLOT(int, unmanagedAddFacility, (int type, wstr name, wstr id, wstr kind), (type, name, id, kind), 0)
ARX_SLOT(int, unmanagedAddFacilityPart, (int type, wstr usage, wstr part, wstr id, wstr parent, wstr name, wstr descr),
         (type, usage, part, id, parent, name, descr), 0)
ARX_SLOT(int, unmanagedSetInterference, (wstr related, wstr relating, wstr kind), (related, relating, kind), 0)
ARX_SLOT(int, unmanagedAddElementAssembly, (wstr name, wstr guid, wstr kind, wstr alignment, wstr space),
         (name, guid, kind, alignment, space), 0)

ARX_REGISTER_BEGIN ARX_ENTRY(Create3DCulvert) ARX_ENTRY(Delete3DCulverts)
    ARX_ENTRY(unmanagedInitIFCModel) ARX_ENTRY(unmanagedAddElementToIFCModel) ARX_ENTRY(unmanagedReadIFC)
    ARX_ENTRY(unmanagedImportIfcModel) ARX_ENTRY(unmanagedFinalizeIFCModel) ARX_ENTRY(unmanagedWriteIFC)
    ARX_ENTRY(unmanagedGetIfcImpElementName) ARX_ENTRY(unmanagedRemoveIfcImpElementName) ARX_ENTRY(unmanagedSetIfcImpElementName)
    ARX_ENTRY(unmanagedFreeModel) ARX_ENTRY(unmanagedGetIfcElementsCount) ARX_ENTRY(unmanagedAddFacility)
    ARX_ENTRY(unmanagedAddFacilityPart) ARX_ENTRY(unmanagedSetInterference) ARX_ENTRY(unmanagedAddElementAssembly)
ARX_REGISTER_END
