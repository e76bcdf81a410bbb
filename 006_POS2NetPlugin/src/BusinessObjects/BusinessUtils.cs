using System;
using System.Globalization;
using System.Xml;

namespace BusinessObjects
{
	public class BusinessUtils
	{
		
		public BusinessUtils()
		{
		}

		public static bool IsStringEmpty(string s)
		{
			if(s == null || s == "")
				return true;
			return false;
		}

		/// <summary>
		/// Null safe trimming of leading and trailing spaces
		/// </summary>
		public static string NormalizeString(string s)
		{
			if(s == null)
				return "";
			// Only space characters are trimmed, not tabs or newlines.
			return s.TrimStart(' ').TrimEnd(' ');
		}

		public static string NormalizeString(XmlAttribute a)
		{
			if(a == null)
				return "";
			else if(a.Value != null)
				return NormalizeString(a.Value);
			return "";
		}

		public static string TruncString(string s, int length)
		{
			s = NormalizeString(s);
			// Never true, since NormalizeString never returns null.
			if(s == null)
				return "";
			else if(s.Length > length)
			{ 
				return s.Substring(0, length); 
			}
			return s;
		}

		/// <summary>
		/// Parses with the current culture; null, empty or unparseable input gives 0.0.
		/// </summary>
		public static double GetDoubleFromString(string s)
		{
			if(s == null || s == "")
				return 0.0;
			try
			{
				return Double.Parse(s);
			}
			catch
			{
				return 0.0;
			}
		}

        /// <summary>
        /// Parses the given string into a double number, limited by noDecimalDigits.
        /// Used since standard Double.Parse() doesn't limit decimal digits,
        /// and Double.ToString(String formatStr) gives wrong results when scientific form is involved.
        /// </summary>
        /// <param name="strDouble">The string representing the double number to be parsed</param>
        /// <param name="maxNoDecimalDigits">The max no of decimals the number should have</param>
        /// <returns>The limited double</returns>
        public static double ParseToMaxNDigits(string strDouble, int maxNoDecimalDigits)
        {
            // A non-read-only en-US copy so the decimal digit count can be changed without
            // touching the shared culture.
            NumberFormatInfo invariantNUSDecimalKeeper = new CultureInfo("en-US", false).NumberFormat;
            invariantNUSDecimalKeeper.NumberDecimalDigits = maxNoDecimalDigits;
            double dbl = 0;
            try
            {
                // Unparseable input leaves dbl at zero, so the result is zero.
                dbl = Double.Parse(strDouble, invariantNUSDecimalKeeper);
            }
            catch { }
            // Formatting with "N" rounds to maxNoDecimalDigits and adds group separators, which
            // the same format info parses back; for example "3.14159" with 2 digits gives "3.14".
            string strHelper = dbl.ToString("N", invariantNUSDecimalKeeper);
            dbl = Double.Parse(strHelper, invariantNUSDecimalKeeper);
            return dbl;
        }

	}
}
