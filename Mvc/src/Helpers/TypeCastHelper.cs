/*
 * Converts a raw request string to a parameter type, and returns null for any other type, such as
 * arrays or custom classes.
 */
using System;
using System.Globalization;

namespace Mvc.Helpers
{
    public static class TypeCastHelper
    {
        public static object Cast(string source, Type toType)
        {
            // Parse throws on null, on bad text and on overflow, e.g. "3000000000" for int; other
            // primitives, decimal and DateTime use the invariant culture, so "2.5" reads as 2.5
            // everywhere.
            if (toType.Equals(typeof(int)))
                return int.Parse(source);
            else if (toType.Equals(typeof(long)))
                return long.Parse(source);
            else if (toType.Equals(typeof(Guid)))
                return new Guid(source);
            else if (toType.Equals(typeof(string)))
                return source;
            else if (toType.IsPrimitive || toType.Equals(typeof(decimal)) || toType.Equals(typeof(DateTime)))
                return Convert.ChangeType(source, toType, CultureInfo.InvariantCulture);
            else
                return null;
        }


    }
}
