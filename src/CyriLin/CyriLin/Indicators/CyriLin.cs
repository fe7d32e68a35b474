/*
 * Draws a ladder of horizontal price levels on a chart from one 15-minute bar near the session
 * open. A secondary 15-minute series is added during configuration. When its first bar stamped in
 * the market-open hour at minute 45 or later arrives, that bar's range, candle body and a
 * Fibonacci fraction of the range produce lines that extend 24 hours ahead: the bar's high and
 * low, the body edges and midpoint, first targets, and five further zone levels each way. The
 * shared bDrawn flag limits this to once per session. The bar's high and low are then copied into
 * two invisible plots on each 15-minute bar, and one shaded region between them is redrawn on both
 * series.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Windows.Media;
using System.Windows;
#endregion

namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	/// <summary>
	/// Sets the order of property-grid groups by number, so Market Hours (1) is listed first and
	/// Text (8) last, whatever order the attributes are written in.
	/// </summary>
	[CategoryOrder("Text", 8)]
	[CategoryOrder("Mid Line", 3)]
	[CategoryOrder("Lower Target", 6)]
	[CategoryOrder("Market Hours", 1)]
	[CategoryOrder("Initial Zone Line", 2)]
	[CategoryOrder("Region Zone", 7)]
	[CategoryOrder("Zone Line", 4)]
	[CategoryOrder("Upper Target", 5)]
	
	public class CyriLin : Indicator
	{
		//REM - User Input Variables
		#region Variables
		private double					dHigh, dLow, dDiff, dBoxHigh, dBoxLow, dBoxDiff;
		/// <summary>
		/// Uses -999 as a "nothing captured yet" marker: the per-bar plot and region update in
		/// OnBarUpdate is skipped until the opening bar has set a real high.
		/// </summary>
		private double					dCurrentHighPrice = -999.0;
		private double					dCurrentLowPrice;
		private double					dCurrentTargetPrice;
		private double					dHighPrice;
		private double					dLowPrice;
		
		private int						nCurrentZone;
		private bool					bReportWritten = false;
		private SimpleFont				fLabelFont = new SimpleFont("Arial", 10) { Size = 10, Bold = true };	
		
		/// <summary>
		/// Holds FibonacciRetracementTarget as a fraction; it is set once in Configure, so 61.8
		/// becomes 0.618.
		/// </summary>
		private double					dFibPercent;
		private double					dFibTarget;
		private double					dFibBoxLow;
		private double					dFibBoxHigh;
		/// <summary>
		/// Set once the opening bar's levels are drawn and cleared on the first bar of each
		/// session, so each session gets at most one set of lines.
		/// </summary>
		private bool					bDrawn;
		#endregion

		#region IndicatorProperties
		
		/// <summary>
		/// Only the hour of this time is compared against bar times; its minutes are not used when
		/// choosing the opening bar.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Market Open", GroupName="Market Hours", Order=1)]
        public DateTime dMarketOpen
        { get; set; }
			
		/// <summary>
		/// Exposes plot 0 as a series so Draw.Region can shade between it and BottomLine; hidden
		/// from the grid and from XML because it is computed, not set by the user.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> TopLine
		{
			get { return Values[0]; }
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> BottomLine
		{
			get { return Values[1]; }
		}
		
		/// <summary>
		/// A Brush cannot be XML-serialized, so it is marked XmlIgnore and saved through the string
		/// property below.
		/// </summary>
		[XmlIgnore()]
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name ="Zone Line Color", GroupName="Zone Line", Order=0)]
		public Brush ZoneLineColor
		{ 
			get { return pZoneLineColor; }
			set { pZoneLineColor = value; }
		}
		private Brush pZoneLineColor = Brushes.Olive;
		
		/// <summary>
		/// Hidden string form of ZoneLineColor that the platform's Serialize helpers convert to and
		/// from a brush when the indicator's settings are saved or restored.
		/// </summary>
		[Browsable(false)]
		public string pZoneLineColorSerialize
		{ 
			get { return NinjaTrader.Gui.Serialize.BrushToString(pZoneLineColor); }
			set { pZoneLineColor = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// The setter raises any value below 1 to 1, so a line is never zero or negative width; the
		/// other width setters do the same.
		/// </summary>
		[Display(Name="Zone Line Width", Order=2, GroupName="Zone Line")]
		public int ZoneLineWidth
		{
            get { return nZoneLineWidth; }
            set { nZoneLineWidth = Math.Max(1, value); }
        }
		private int nZoneLineWidth = 2;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Zone Line Style ", GroupName = "Zone Line", Order=3)]
		public DashStyleHelper ZoneLineStyle
		{ 
			get { return eZoneLineStyle; }
			set { eZoneLineStyle = value; }
		}		
		private DashStyleHelper			eZoneLineStyle = DashStyleHelper.Dash;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="Display Targets", GroupName="Upper Target", Order=-1)]
		public bool DisplayTarget
		{ 
			get { return bDisplayTarget; }
			set { bDisplayTarget = value; }
		}		
		private bool bDisplayTarget = true;	
		
		[XmlIgnore()]
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Upper Target Line Color", GroupName="Upper Target", Order=0)]
		public Brush UpperTarget
		{ 
			get { return pUpperTarget; }
			set { pUpperTarget = value; }
		}
		private Brush pUpperTarget = Brushes.Green;
		
		[Browsable(false)]
		public string pUpperTargetSerialize
		{ 
			get { return NinjaTrader.Gui.Serialize.BrushToString(pUpperTarget); }
			set { pUpperTarget = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Upper Target Line Width", Order=1, GroupName="Upper Target")]
		public int UpperTargetLineWidth
		{
            get { return nUpperTargetLineWidth; }
            set { nUpperTargetLineWidth = Math.Max(1, value); }
        }
		private int nUpperTargetLineWidth = 1;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Upper Target Line Style ", GroupName = "Upper Target", Order=2)]
		public DashStyleHelper UpperTargetLineStyle
		{ 
			get { return eUpperTargetLineStyle; }
			set { eUpperTargetLineStyle = value; }
		}		
		private DashStyleHelper			eUpperTargetLineStyle = DashStyleHelper.Dash;
		
		[XmlIgnore()]
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Lower Target Color", GroupName="Lower Target", Order=1)]
		public Brush LowerTarget
		{ 
			get { return pLowerTarget; }
			set { pLowerTarget = value; }
		}
		private Brush pLowerTarget = Brushes.Red;
		
		[Browsable(false)]
		public string pLowerTargetSerialize
		{ 
			get { return NinjaTrader.Gui.Serialize.BrushToString(pLowerTarget); }
			set { pLowerTarget = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Lower Target Line Width", Order=2, GroupName="Lower Target")]
		public int LowerTargetLineWidth
		{
            get { return nLowerTargetLineWidth; }
            set { nLowerTargetLineWidth = Math.Max(1, value); }
        }
		private int nLowerTargetLineWidth = 1;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Lower Target Line Style ", GroupName = "Lower Target", Order=3)]
		public DashStyleHelper LowerTargetLineStyle
		{ 
			get { return eLowerTargetLineStyle; }
			set { eLowerTargetLineStyle = value; }
		}		
		private DashStyleHelper			eLowerTargetLineStyle = DashStyleHelper.DashDotDot;
		
		[XmlIgnore()]
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Initial Zone Color", GroupName="Initial Zone Line", Order=1)]
		public Brush InitialZoneColor
		{ 
			get { return pInitialZoneColor; }
			set { pInitialZoneColor = value; }
		}
		private Brush pInitialZoneColor = Brushes.Orange;
		
		[Browsable(false)]
		public string pInitialZoneColorSerialize
		{ 
			get { return NinjaTrader.Gui.Serialize.BrushToString(pInitialZoneColor); }
			set { pInitialZoneColor = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Initial Zone Line Width", Order=2, GroupName="Initial Zone Line")]
		public int InitialZoneLineWidth
		{
            get { return nInitialZoneLineWidth; }
            set { nInitialZoneLineWidth = Math.Max(1, value); }
        }
		private int nInitialZoneLineWidth = 2;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Initial Zone Line Style ", GroupName = "Initial Zone Line", Order=3)]
		public DashStyleHelper InitialZoneLineStyle
		{ 
			get { return eInitialZoneLineStyle; }
			set { eInitialZoneLineStyle = value; }
		}		
		private DashStyleHelper			eInitialZoneLineStyle = DashStyleHelper.Dash;
		
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Mid Line Color", GroupName="Mid Line", Order=1)]
		[XmlIgnore()]
		public Brush MidLineColor
		{ 
			get { return pMidLineColor; }
			set { pMidLineColor = value; }
		}
		private Brush pMidLineColor = Brushes.Yellow;
		
		[Browsable(false)]
		public string pMidLineColorSerialize
		{ 
			get { return NinjaTrader.Gui.Serialize.BrushToString(pMidLineColor); }
			set { pMidLineColor = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Mid Line Width", Order=2, GroupName="Mid Line")]
		public int MidLineWidth
		{
            get { return nMidLineWidth; }
            set { nMidLineWidth = Math.Max(1, value); }
        }
		private int nMidLineWidth = 1;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Mid Line Style ", GroupName = "Mid Line", Order=3)]
		public DashStyleHelper MidLineStyle
		{ 
			get { return eMidLineStyle; }
			set { eMidLineStyle = value; }
		}		
		private DashStyleHelper			eMidLineStyle = DashStyleHelper.Solid;
		
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Display Region", GroupName="Region Zone", Order=0)]
		public bool DisplayRegion
		{ 
			get { return bDisplayRegion; }
			set { bDisplayRegion = value; }
		}		
		private bool bDisplayRegion = true;
		
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Display Text", GroupName="Text", Order=0)]
		public bool DisplayText
		{ 
			get { return bDisplayText; }
			set { bDisplayText = value; }
		}		
		private bool bDisplayText = true;
		
		[XmlIgnore()]
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Region Zone Color", GroupName="Region Zone", Order=1)]
		public Brush RegionColor
		{ 
			get { return pRegionColor; }
			set { pRegionColor = value; }
		}
		private Brush pRegionColor = Brushes.Yellow;
		
		[Browsable(false)]
		public string pRegionColorSerialize
		{ 
			get { return NinjaTrader.Gui.Serialize.BrushToString(pRegionColor); }
			set { pRegionColor = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// Values below 1 are raised to 1; there is no upper clamp in the setter. The value is
		/// passed as the region's area opacity.
		/// </summary>
		[Display(Name="Region Opacity (0 - 100)", Order=2, GroupName="Region Zone")]
		public int RegionOpacity
		{
            get { return nRegionOpacity; }
            set { nRegionOpacity = Math.Max(1, value); }
        }
		private int nRegionOpacity = 10;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="Level Name", GroupName="Level/Targets", Order=1)]
        public string ZoneName
		{
			get { return sZoneName; }
			set { sZoneName = value; }
		}		
		private string					sZoneName = "Level";
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="Target Name", GroupName="Level/Targets", Order=2)]
        public string TargetName
		{
			get { return sTargetName; }
			set { sTargetName = value; }
		}
		private string					sTargetName = "Target";
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="Fib Target Name", GroupName="Level/Targets", Order=3)]
        public string FibTargetName
		{
			get { return sFibTargetName; }
			set { sFibTargetName = value; }
		}
		private string					sFibTargetName = "Fib Target";
		
		[Display(ResourceType=typeof(NinjaTrader.Custom.Resource), Name="Fib Target Color", GroupName="Fib Target", Order=1)]
		[XmlIgnore()]
		public Brush FibTargetColor
		{ 
			get { return pFibTargetColor; }
			set { pFibTargetColor = value; }
		}
		private Brush pFibTargetColor = Brushes.BlanchedAlmond;
		
		[Browsable(false)]
		public string pFibTargetColorSerialize
		{ 
			get { return NinjaTrader.Gui.Serialize.BrushToString(pFibTargetColor); }
			set { pFibTargetColor = NinjaTrader.Gui.Serialize.StringToBrush(value); }
		}
		
		[Display(Name="Fib Line Width", Order=2, GroupName="Fib Target")]
		public int FibLineWidth
		{
            get { return nFibLineWidth; }
            set { nFibLineWidth = Math.Max(1, value); }
        }
		private int nFibLineWidth = 1;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Fib Line Style ", GroupName = "Fib Target", Order=3)]
		public DashStyleHelper FibLineStyle
		{ 
			get { return eFibLineStyle; }
			set { eFibLineStyle = value; }
		}		
		private DashStyleHelper	eFibLineStyle = DashStyleHelper.Dot;
		
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="Display Fib Target", GroupName="Fib Target", Order=-1)]
		public bool DisplayFibTarget
		{ 
			get { return bDisplayFibTarget; }
			set { bDisplayFibTarget = value; }
		}		
		private bool bDisplayFibTarget = true;
		
		/// <summary>
		/// Negative entries become 0, which makes the Fib distance zero and puts Fib lines on the
		/// same prices as the zone levels.
		/// </summary>
		[Display(Name="Initial Zone Line Width", Order=5, GroupName="Fib Target")]
		public double FibonacciRetracementTarget
		{
            get { return dFibonacciRetracementTarget; }
            set { dFibonacciRetracementTarget = Math.Max(0, value); }
        }
		private double					dFibonacciRetracementTarget = 61.8;
				
		#endregion
		/// <summary>
		/// SetDefaults sets plots, defaults and licensing; Configure adds the 15-minute series and
		/// derives dFibPercent. Both run before any OnBarUpdate call.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
			
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "CyriLin";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				// Both plots are transparent, so they only hold values for the shaded region and
				// draw nothing themselves.
				AddPlot(new Stroke(Brushes.Transparent,DashStyleHelper.Solid, 1.0f),PlotStyle.Hash, "TopLine");
				AddPlot(new Stroke(Brushes.Transparent,DashStyleHelper.Solid, 1.0f),PlotStyle.Hash, "BottomLine");
				// Stops users from editing the plots, which keeps them transparent.
				ArePlotsConfigurable						= false;
				// Only the 9 o'clock hour of this default matters to the bar check in OnBarUpdate.
				dMarketOpen									= new DateTime(2017, 1, 1, 9, 30, 0);	
				// These constants are passed to the platform's VendorLicense call, which registers
				// a license check for the indicator.
				const string sName = "ABC123SingleIndicator";
				const string sID = "ABC123Trader";
				const string sEMail = "register@vendor.example";
				const string sWebSite = "https://vendor.example";
				VendorLicense(sID, sName, sWebSite, sEMail);
			}
			else if (State == State.Configure)
			{
				// An empty Name keeps the indicator's label off the chart.
				Name										= "";
				// Adds the series that OnBarUpdate sees as BarsInProgress 1; the chart's own
				// series stays at index 0.
				AddDataSeries(BarsPeriodType.Minute, 15);
				// Computed here rather than in the property setter, so a later change to the
				// retracement value takes effect only after the indicator is configured again.
				dFibPercent = dFibonacciRetracementTarget / 100;
			}
		}

		/// <summary>
		/// Runs for both series. Index 1 (15-minute) draws the opening levels and keeps the region
		/// plots filled; index 0 redraws the region. Each block sits in a try with an empty catch,
		/// so an exception in one block is discarded and the next block and later bars still run.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// Bars refers to whichever series is updating, so either series' first session bar
			// re-arms drawing for the new session.
			if (Bars.IsFirstBarOfSession)
			{
				bDrawn = false;
			}
			
			//REM - Process the 15 minute Chart (I'll need the highs and lows later)
			try
			{
				// All level calculation uses the 15-minute series, whatever the chart's own bar
				// type.
				if(BarsInProgress==1)
				{
					//REM - Check for the 9:45 bar...At the First Tick Only (day change causes issues)
					if(IsFirstTickOfBar)
					{
						// 15-minute bars are stamped at their close, so with a 9:30 open the bar
						// covering 9:30 to 9:45 has hour 9 and minute 45.
						if(Time[0].Hour==dMarketOpen.Hour)
						{
							// The minute test picks the first bar at or after :45 in that hour,
							// and bDrawn stops any later bar in the hour from drawing again.
							if(Time[0].Minute>44&&!bDrawn)
							{
								// Orders the body edges by bar direction, so dBoxHigh is always
								// the higher of open and close. For example, open 102 and close
								// 108 give dBoxHigh 108 and dBoxLow 102.
								if(Open[0]>Close[0])
								{
									dBoxHigh = Open[0];
									dBoxLow = Close[0];
								}
								else
								{
									dBoxHigh = Close[0];
									dBoxLow = Open[0];
								}
								// Body height, e.g. |102 - 108| = 6; this is the step added to
								// each level to place its target.
								dBoxDiff = Math.Abs(Open[0]-Close[0]);
								
								dHighPrice = High[0];
								dLowPrice = Low[0];
								
								// Fib distance is the full range times the fraction, e.g. high 110
								// and low 100 with 0.618 give 6.18.
								dFibTarget = Math.Abs(High[0]-Low[0]) * dFibPercent;
								
								// Each tag includes CurrentBar, so each session's lines are
								// separate objects and earlier sessions stay on the chart. All
								// lines run 24 hours from the bar's time.
								Draw.Line(this, "Top" + CurrentBar.ToString(), false, Time[0], High[0], Time[0].AddHours(24), High[0], pInitialZoneColor, eInitialZoneLineStyle, nInitialZoneLineWidth);
								Draw.Line(this, "Bottom" + CurrentBar.ToString(), false, Time[0], Low[0], Time[0].AddHours(24), Low[0], pInitialZoneColor, eInitialZoneLineStyle, nInitialZoneLineWidth);
								//REM - Draw Targets
								Draw.Line(this, "hTop" + CurrentBar.ToString(), false, Time[0], dBoxHigh, Time[0].AddHours(24), dBoxHigh, pUpperTarget, eUpperTargetLineStyle, nUpperTargetLineWidth);
								
								// The midpoint of the body, e.g. 108 - 6/2 = 105.
								Draw.Line(this, "MidLine" + CurrentBar.ToString(), false, Time[0], dBoxHigh - dBoxDiff/2, Time[0].AddHours(24), dBoxHigh - dBoxDiff/2, pMidLineColor, eMidLineStyle, nMidLineWidth);
								Draw.Line(this, "hBottom" + CurrentBar.ToString(), false, Time[0], dBoxLow, Time[0].AddHours(24), dBoxLow, pLowerTarget, eLowerTargetLineStyle, nLowerTargetLineWidth);
								
								// Recording the opening bar's high and low here clears the -999
								// marker and enables the per-bar region updates below.
								dCurrentHighPrice = High[0];
								dCurrentLowPrice = Low[0];
								dCurrentTargetPrice = dBoxHigh - dBoxDiff/2;
								
								// Writes the plots now too, so the region has values on this bar
								// before it is drawn.
								TopLine[0] = dCurrentHighPrice;
								BottomLine[0] = dCurrentLowPrice;
								// The fixed tag "TargetRegion" means each call replaces the one
								// region, which spans from the first bar (CurrentBar bars ago) to
								// the current bar.
								if(bDisplayRegion)
							   	{
									//REM - Just testing out regions to see how they work
								   	Draw.Region(this, "TargetRegion", 0, CurrentBar, this.TopLine, this.BottomLine, Brushes.Transparent, pRegionColor, nRegionOpacity);
							   	}
								// First upper target sits one body height above the high, e.g. 110
								// + 6 = 116; the label is offset 10 pixels.
								if(bDisplayTarget)
								{
									//REM - Draw Targets
									Draw.Line(this, "hTopA" + CurrentBar.ToString(), false, Time[0], High[0] + dBoxDiff, Time[0].AddHours(24), High[0] + dBoxDiff , pUpperTarget, eUpperTargetLineStyle, nUpperTargetLineWidth);
									if(bDisplayText)
									{
										Draw.Text(this, "hTopAZone" + CurrentBar.ToString(), false, sTargetName + " 1", Time[0], High[0] + dBoxDiff, 10, pUpperTarget, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
						
								}
								// First upper Fib target, e.g. 110 + 6.18 = 116.18.
								if(bDisplayFibTarget)
								{
									if(bDisplayText)
									{
										Draw.Text(this, "hFibATarget" + CurrentBar.ToString(), false, sFibTargetName + " 1", Time[0], High[0] + dFibTarget, 10, pFibTargetColor, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									Draw.Line(this, "hFibA" + CurrentBar.ToString(), false, Time[0], High[0] + dFibTarget, Time[0].AddHours(24), High[0] + dFibTarget , pFibTargetColor, eFibLineStyle, nFibLineWidth);					
								}
								// First lower Fib target, e.g. 100 - 6.18 = 93.82.
								if(bDisplayFibTarget)
								{
									Draw.Line(this, "hFibB" + CurrentBar.ToString(), false, Time[0], Low[0] - dFibTarget, Time[0].AddHours(24), Low[0] - dFibTarget , pFibTargetColor, eFibLineStyle, nFibLineWidth);
									if(bDisplayText)
									{
										Draw.Text(this, "hFibBZone" + CurrentBar.ToString(), false, sFibTargetName + " 1", Time[0], Low[0] - dFibTarget, 10, pFibTargetColor, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
								}

									// First lower target, one body height below the low, e.g. 100
									// - 6 = 94.
									if(bDisplayTarget)
									{
										Draw.Line(this, "hBottomA" + CurrentBar.ToString(), false, Time[0], Low[0] - dBoxDiff, Time[0].AddHours(24), Low[0] - dBoxDiff , pLowerTarget, eLowerTargetLineStyle, nLowerTargetLineWidth);
										if(bDisplayText)
										{
											Draw.Text(this, "hBottomAZone" + CurrentBar.ToString(), false, sTargetName + " 1", Time[0], Low[0] - dBoxDiff, 10, pLowerTarget, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
										}
									}								   
								
								// From here dBoxHigh and dBoxLow stop meaning body edges; they
								// hold target prices for the level ladder. The first levels are
								// one full range beyond the bar, e.g. range 10 gives 120 and 90.
								dDiff = High[0] - Low[0];
								dHigh = High[0] + dDiff;
								dLow = Low[0] - dDiff;
								
								// Targets sit one body height beyond each level, e.g. 120 + 6 =
								// 126 and 90 - 6 = 84.
								dBoxHigh = dHigh + dBoxDiff;
								dBoxLow = dLow - dBoxDiff;
								// Draws five levels each way, numbered 1 to 5; targets and Fib
								// targets here are numbered 2 to 6 because the first ones were
								// drawn above.
								for(int i=0;i<5;i++)
								{
									Draw.Line(this, "Top" + CurrentBar.ToString() + i.ToString(), false, Time[0], dHigh, Time[0].AddHours(24), dHigh, pZoneLineColor, eZoneLineStyle, nZoneLineWidth);
									if(bDisplayText)
									{
										// Labels use i+1, so the first pass gives "Level 1" at 120
										// and 90.
										Draw.Text(this, "TopZone" + CurrentBar.ToString() + i.ToString(), false, sZoneName + " " + (i+1).ToString(), Time[0], dHigh, 10, pZoneLineColor, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									Draw.Line(this, "Bottom" + CurrentBar.ToString() + i.ToString(), false, Time[0], dLow, Time[0].AddHours(24), dLow, pZoneLineColor, eZoneLineStyle, nZoneLineWidth);
									if(bDisplayText)
									{
										Draw.Text(this, "BottomZone" + CurrentBar.ToString() + i.ToString(), false, sZoneName + " " + (i+1).ToString(), Time[0], dLow, 10, pZoneLineColor, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
									}
									// On the first pass the upper target is labelled 2 and drawn
									// at 126.
									if(bDisplayTarget)
									{
										//REM - Draw Targets
										Draw.Line(this, "hTop" + CurrentBar.ToString() + i.ToString(), false, Time[0], dBoxHigh, Time[0].AddHours(24), dBoxHigh , pUpperTarget, eUpperTargetLineStyle, nUpperTargetLineWidth);
										if(bDisplayText)
										{
											Draw.Text(this, "hTopZone" + CurrentBar.ToString() + i.ToString(), false, sTargetName + " " + (i+2).ToString(), Time[0], dBoxHigh, 10, pUpperTarget, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
										}
									}
									// Fib targets are measured from the current level, e.g. 120 +
									// 6.18 = 126.18 and 90 - 6.18 = 83.82.
									dFibBoxHigh = dHigh + dFibTarget;
									dFibBoxLow = dLow - dFibTarget;
									if(bDisplayFibTarget)
									{
										Draw.Line(this, "hTopFib" + CurrentBar.ToString() + i.ToString(), false, Time[0], dFibBoxHigh, Time[0].AddHours(24), dFibBoxHigh , pFibTargetColor, eFibLineStyle, nFibLineWidth);
										if(bDisplayText)
										{
											Draw.Text(this, "hTopZoneFib" + CurrentBar.ToString() + i.ToString(), false, sFibTargetName + " " + (i+2).ToString(), Time[0], dFibBoxHigh, 10, pFibTargetColor, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
										}					
									}
									if(bDisplayTarget)
									{
										Draw.Line(this, "hBottom" + CurrentBar.ToString() + i.ToString(), false, Time[0], dBoxLow, Time[0].AddHours(24), dBoxLow , pLowerTarget, eLowerTargetLineStyle, nLowerTargetLineWidth);
										if(bDisplayText)
										{
											Draw.Text(this, "hBottomZone" + CurrentBar.ToString() + i.ToString(), false, sTargetName + " " + (i+2).ToString(), Time[0], dBoxLow, 10, pLowerTarget, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
										}
									}
									if(bDisplayFibTarget)
									{
										Draw.Line(this, "hBottomFib" + CurrentBar.ToString() + i.ToString(), false, Time[0], dFibBoxLow, Time[0].AddHours(24), dFibBoxLow , pFibTargetColor, eFibLineStyle, nFibLineWidth);
										if(bDisplayText)
										{
											Draw.Text(this, "hBottomZoneFib" + CurrentBar.ToString() + i.ToString(), false, sFibTargetName + " " + (i+2).ToString(), Time[0], dFibBoxLow, 10, pFibTargetColor, fLabelFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
										}			
									}
									// Steps every price one range outward for the next pass.
									// Targets keep the same body-height offset. After five passes
									// the last levels were drawn at 160 and 50 in the example.
									dHigh = dHigh + dDiff;
									dBoxHigh = dHigh + dBoxDiff;
									dLow = dLow - dDiff;
									dBoxLow = dLow - dBoxDiff;
								}
								// Set only after all lines are drawn; until the next session's
								// first bar clears it, no other bar in the open hour redraws.
								bDrawn = true;
							}
						}
					}
					//REM - Remember the Highs and Lows all day so I can draw my region
					
					if(dCurrentHighPrice!=-999)
					{
					   // Runs on every 15-minute bar once a high is recorded, so both plots carry
					   // the opening bar's high and low across the session and the region keeps
					   // covering them.
					   TopLine[0] = dCurrentHighPrice;
					   BottomLine[0] = dCurrentLowPrice;
					   if(bDisplayRegion)
					   {
						   //REM - Just testing out regions to see how they work
						   Draw.Region(this, "TargetRegion", 0, CurrentBar, this.TopLine, this.BottomLine, Brushes.Transparent, pRegionColor, nRegionOpacity);
					   }
					}
				}				
			}
			catch {}
			
			//REM - Repaint Target Line Every Tick...Until all goes dark for the night
			try
			{
				// Primary-series bars only redraw the region; they never compute levels or write
				// the plots.
				if(BarsInProgress==0)
				{
					// Uses the same tag as the 15-minute block, so this replaces that region
					// rather than adding a second one.
					if(bDisplayRegion)
					{
						//REM - Just testing out regions to see how they work
						Draw.Region(this, "TargetRegion", 0, CurrentBar, this.TopLine, this.BottomLine, Brushes.Transparent, pRegionColor, nRegionOpacity);
					}
				}
			}
			catch {}
		}
	}
}
