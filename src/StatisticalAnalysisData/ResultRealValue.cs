using System;

namespace StatisticalAnalysisData
{
    /// <summary>
    /// A real result as grid cells and labels show it. An invalid or NaN value shows as
    /// INVALID_TEXT and sorts after every valid value.
    /// </summary>
    public class ResultRealValue : IComparable, IFormattable
    {
        private const string INVALID_TEXT = "----";

        private double m_Value;
        private bool m_IsInvalid;

        public ResultRealValue(double value) : this(value, false)
        {
        }

        public ResultRealValue(double value, bool is_invalid)
        {
            m_Value = value;
            m_IsInvalid = is_invalid || double.IsNaN(value);
        }

        public int CompareTo(object obj)
        {
            ResultRealValue other = obj as ResultRealValue;
            if (other == null) return -1;
            if (m_IsInvalid || other.m_IsInvalid)
            {
                // Invalid values are equal among themselves and greater than any valid value.
                return m_IsInvalid.CompareTo(other.m_IsInvalid);
            }
            return m_Value.CompareTo(other.m_Value);
        }

        public string ToString(string format, IFormatProvider format_provider)
        {
            if (m_IsInvalid) return INVALID_TEXT;
            return m_Value.ToString(format, format_provider);
        }

        public override string ToString()
        {
            return GetString(m_Value, m_IsInvalid);
        }

        public string ToStringExponent()
        {
            if (m_IsInvalid) return INVALID_TEXT;
            return m_Value.ToString("E");
        }

        public static string GetString(double value)
        {
            return GetString(value, false);
        }

        /// <summary>
        /// Six significant digits, in the current culture, so that Convert.ToDouble reads the text
        /// back.
        /// </summary>
        public static string GetString(double value, bool is_invalid)
        {
            if (is_invalid || double.IsNaN(value)) return INVALID_TEXT;
            return value.ToString("G6");
        }
    }
}
