// Stand-in for the NinjaTrader 8 platform API: the drawing calls that CyriLin makes.
// There is no chart here, so they draw nothing.
#region Using declarations
using System;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.Indicators;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public static class Draw
	{
		/// <summary>
		/// Returns nothing, unlike NinjaTrader, which returns the drawn object.
		/// </summary>
		public static void Line(Indicator owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
		}

		public static void Text(Indicator owner, string tag, bool isAutoScale, string text, DateTime time, double y, int yPixelOffset, Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
		}

		public static void Region(Indicator owner, string tag, int startBarsAgo, int endBarsAgo, Series<double> series1, Series<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
		}
	}
}
