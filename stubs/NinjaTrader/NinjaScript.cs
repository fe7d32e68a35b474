// Stand-in for the NinjaTrader 8 platform API: the NinjaScript series and state types that CyriLin uses.
#region Using declarations
using System.Collections.Generic;
#endregion

namespace NinjaTrader.NinjaScript
{
	public class Series<T>
	{
		private readonly Dictionary<int, T> values = new Dictionary<int, T>();

		public T this[int barsAgo]
		{
			get
			{
				T value;
				// A bar never set gives the default, where NinjaTrader reports an error.
				values.TryGetValue(barsAgo, out value);
				return value;
			}
			set { values[barsAgo] = value; }
		}
	}

	public enum State
	{
		SetDefaults,
		Configure
	}

	public enum Calculate
	{
		OnBarClose
	}
}
