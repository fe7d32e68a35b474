// Stand-in for the NinjaTrader 8 platform API: the bar data types that CyriLin uses.
namespace NinjaTrader.Data
{
	public enum BarsPeriodType
	{
		Minute
	}

	public class Bars
	{
		public bool IsFirstBarOfSession { get; set; }
	}
}
