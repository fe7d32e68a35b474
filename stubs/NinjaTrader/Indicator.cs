// Stand-in for the NinjaTrader 8 platform API: the indicator base class, with only the members that CyriLin uses.
// NinjaTrader 8 itself runs the indicator; here nothing calls OnStateChange or OnBarUpdate.
#region Using declarations
using System;
using System.Collections.Generic;
using NinjaTrader.Data;
using NinjaTrader.Gui;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Indicator
	{
		#region Properties
		public State State { get; set; }
		public string Description { get; set; }
		public string Name { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool DrawHorizontalGridLines { get; set; }
		public bool DrawVerticalGridLines { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public NinjaTrader.Gui.Chart.ScaleJustification ScaleJustification { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public bool ArePlotsConfigurable { get; set; }

		/// <summary>
		/// Here this is a list, while NinjaTrader gives an array.
		/// </summary>
		public List<Series<double>> Values { get; } = new List<Series<double>>();
		public Bars Bars { get; } = new Bars();
		public int BarsInProgress { get; set; }
		public bool IsFirstTickOfBar { get; set; }
		public int CurrentBar { get; set; }
		public Series<DateTime> Time { get; } = new Series<DateTime>();
		public Series<double> Open { get; } = new Series<double>();
		public Series<double> High { get; } = new Series<double>();
		public Series<double> Low { get; } = new Series<double>();
		public Series<double> Close { get; } = new Series<double>();
		#endregion

		#region Methods
		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		//REM - One value series per plot, in the order the plots are added
		public void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Values.Add(new Series<double>());
		}

		/// <summary>
		/// Adds no bars here, so BarsInProgress never reaches 1.
		/// </summary>
		public void AddDataSeries(BarsPeriodType barsPeriodType, int barsPeriodValue)
		{
		}

		//REM - There is no licence server here: every licence check is refused
		public void VendorLicense(string vendor, string product, string url, string email)
		{
			throw new InvalidOperationException(product + " is not licensed.");
		}
		#endregion
	}
}
