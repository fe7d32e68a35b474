/*
 * Declares two drawing-tool enums: an internal time-or-price choice and a public text placement
 * with five positions.
 */
#region Using declarations
using System.ComponentModel;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
    #region Enums
    internal enum RegionHighlightMode
    {
        Time,
        Price
    }

    /// <summary>
    /// The converter is named by a string, so it is located by that type name at runtime.
    /// </summary>
    [TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
    public enum TextPosition
    {
        BottomLeft,
        BottomRight,
        Center,
        TopLeft,
        TopRight,
    }

    #endregion
}
