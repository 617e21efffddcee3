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
                sResult += s + ",";
            }

            if(sResult.Length > 1 && sResult.Substring(sResult.Length - 1, 1).Equals(","))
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
            // A string without a comma yields null, not a one-item array.
            if(str.Contains(","))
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
