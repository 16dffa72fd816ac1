/* Stand-in for the IFC repository's cdifc.dll (built as an ELF named cdifc.dll): the table of IFC property value types. */
#include <stdint.h>

/* Each IFC defined type with its value kind (1 boolean, 2 integer, 3 real, 4 string, 5 logical, 6 enumeration);
   the priority is the order the type lists show them in. */
static const struct { const char *name; int kind; } types[] = {
    { "IfcLabel", 4 }, { "IfcText", 4 }, { "IfcIdentifier", 4 }, { "IfcBoolean", 1 }, { "IfcLogical", 5 },
    { "IfcInteger", 2 }, { "IfcReal", 3 }, { "IfcCountMeasure", 2 }, { "IfcLengthMeasure", 3 },
    { "IfcPositiveLengthMeasure", 3 }, { "IfcNonNegativeLengthMeasure", 3 }, { "IfcAreaMeasure", 3 },
    { "IfcVolumeMeasure", 3 }, { "IfcMassMeasure", 3 }, { "IfcPlaneAngleMeasure", 3 }, { "IfcRatioMeasure", 3 },
    { "IfcPositiveRatioMeasure", 3 }, { "IfcNormalisedRatioMeasure", 3 }, { "IfcNumericMeasure", 3 },
    { "IfcPressureMeasure", 3 }, { "IfcThermalTransmittanceMeasure", 3 }, { "IfcThermodynamicTemperatureMeasure", 3 },
    { "IfcRotationalFrequencyMeasure", 3 }, { "IfcTimeMeasure", 3 }, { "IfcDate", 4 }, { "IfcTime", 4 },
    { "IfcDateTime", 4 }, { "IfcDuration", 4 }, { "IfcURIReference", 4 }, { "IfcPropertyEnumeratedValue", 6 },
};
#define COUNT ((int)(sizeof(types) / sizeof(types[0])))

int GetPropertyInfoSize(void) { return COUNT; }

/* Fills the kind, the name (UTF-16, as the caller's LPWStr buffer of 256 characters) and the priority of one type;
   0 for an index out of the table. */
int GetPropertyInfo(int index, int *type, uint16_t *name, int *priority)
{
    if (index < 0 || index >= COUNT) return 0;
    *type = types[index].kind;
    *priority = index;
    int i = 0;
    for (; types[index].name[i] && i < 255; i++) name[i] = (uint16_t)types[index].name[i];
    name[i] = 0;
    return 1;
}
