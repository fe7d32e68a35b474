// Stand-in for the NinjaTrader 8 platform API: types that CyriLin names only by namespace or typeof.

namespace NinjaTrader.Custom
{
	//REM - The ResourceType of the indicator's Display attributes
	public class Resource
	{
	}
}

//REM - Named only by CyriLin's using lines: one empty type makes each namespace exist
namespace NinjaTrader.Cbi
{
	public class Instrument
	{
	}
}

namespace NinjaTrader.Core.FloatingPoint
{
	public static class Extensions
	{
	}
}
