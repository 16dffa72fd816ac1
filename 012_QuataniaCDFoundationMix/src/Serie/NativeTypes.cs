// Stands in for the native chart classes behind IDataPoint/ISerie (the C++ side is not part of the code): opaque pointer targets only.
namespace SERIE_Namespace
{
	public struct ICDataPoint
	{
	}

	public struct ICSerie
	{
	}
}

namespace Quatania.CDFoundationMix.Serie
{
	public struct NativeValue
	{
	}
}
