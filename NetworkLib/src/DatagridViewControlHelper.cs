using System;
using System.Globalization;
using System.Windows.Forms;

namespace NetworkLib
{
    public static class DatagridViewControlHelper
    {
        /// <summary>
        /// CellParsing handler shared by the grids: the typed text is read as hex when the cell
        /// format starts with "X", otherwise as an invariant decimal, and clamped to the range of
        /// the bound type. On failure ParsingApplied stays false and the grid raises DataError.
        /// </summary>
        public static void UniversalCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            string Text = e.Value as string;
            if (Text == null || e.DesiredType == null) return;
            Type T = Nullable.GetUnderlyingType(e.DesiredType) ?? e.DesiredType;
            if (!T.IsPrimitive || T == typeof(bool) || T == typeof(char)) return;

            string Format = e.InheritedCellStyle != null ? e.InheritedCellStyle.Format : null;
            bool Hex = Format != null && Format.StartsWith("X", StringComparison.OrdinalIgnoreCase);
            decimal Parsed;
            if (Hex)
            {
                ulong H;
                if (!ulong.TryParse(Text.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out H)) return;
                Parsed = H;
            }
            else if (!decimal.TryParse(Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out Parsed))
            {
                return;
            }

            decimal Min, Max;
            switch (Type.GetTypeCode(T))
            {
                case TypeCode.Byte: Min = byte.MinValue; Max = byte.MaxValue; break;
                case TypeCode.SByte: Min = sbyte.MinValue; Max = sbyte.MaxValue; break;
                case TypeCode.Int16: Min = short.MinValue; Max = short.MaxValue; break;
                case TypeCode.UInt16: Min = ushort.MinValue; Max = ushort.MaxValue; break;
                case TypeCode.Int32: Min = int.MinValue; Max = int.MaxValue; break;
                case TypeCode.UInt32: Min = uint.MinValue; Max = uint.MaxValue; break;
                case TypeCode.Int64: Min = long.MinValue; Max = long.MaxValue; break;
                case TypeCode.UInt64: Min = ulong.MinValue; Max = ulong.MaxValue; break;
                default: Min = decimal.MinValue; Max = decimal.MaxValue; break;
            }
            Parsed = Math.Min(Max, Math.Max(Min, Parsed));

            e.Value = Convert.ChangeType(Parsed, T, CultureInfo.InvariantCulture);
            e.ParsingApplied = true;
        }
    }
}
