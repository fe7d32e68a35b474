// Stand-in for the NinjaTrader 8 platform API: the GUI types that CyriLin's properties and plots use.
#region Using declarations
using System;
using System.Windows.Media;
#endregion

namespace NinjaTrader.Gui
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CategoryOrderAttribute : Attribute
	{
		public CategoryOrderAttribute(string category, int order)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorKey)
		{
		}
	}

	public enum DashStyleHelper
	{
		Dash,
		DashDotDot,
		Dot,
		Solid
	}

	public enum PlotStyle
	{
		Hash
	}

	public class Stroke
	{
		public Stroke(Brush brush, DashStyleHelper dashStyleHelper, float width)
		{
		}
	}

	//REM - Brushes are saved in WPF's own text form, e.g. "#FF808000"
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return brush.ToString();
		}

		public static Brush StringToBrush(string value)
		{
			return (Brush)new BrushConverter().ConvertFromString(value);
		}
	}
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		/// <summary>
		/// The family is dropped here, while NinjaTrader keeps it.
		/// </summary>
		public SimpleFont(string family, double size)
		{
			Size = size;
		}

		public double Size { get; set; }
		public bool Bold { get; set; }
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification
	{
		Right
	}
}
