///C# extension methods


namespace GarreLio
{
    using System;
    using System.Linq;

    public static class ExtensionMethods
    {
        /// <summary>
        /// Converts a string array into a delimited string.
        /// </summary>
        /// <returns>A delimited string.</returns>
        /// <param name="str">A string array to be delimited</param>
        public static string SELREVEXToDelimitedString(this string[] str, char delimiter)
        {
            string sResult = string.Empty;
            foreach(string s in str)
            {
                sResult += s + delimiter;
            }

            if(sResult.Length > 1 && sResult.Substring(sResult.Length - 1, 1).Equals(delimiter.ToString()))
            { 
                sResult = sResult.Remove(sResult.Length - 1);
            }

            return sResult;
        }

        /// <summary>
        /// Converts a string to a string array.
        /// </summary>
        /// <returns>A string array.</returns>
        /// <param name="str">A comma delimited string.</param>
        public static string[] SELREVEXToStringArray(this string str)
        {
            // An empty string yields null; one without a comma yields a one-item array.
            if(str.Length > 0)
            {
                return str.Split(',');
            }
            else
            {
                return null;
            }
        }
    }
}
