/*
 * Looks up a string on Properties.Resources by property name through reflection. Only static
 * non-public properties match, and a name with no such property yields an empty string rather than
 * null.
 */
using System;
using System.Reflection;

namespace Detector_Tools
{
    internal class LanguageResource
    {
        private static Type GetResourceType()
        {
            return typeof(Properties.Resources);
        }

        public static String GetResourceString(String strProperty)
        {
            String strResult = String.Empty;
            PropertyInfo pInfo = LanguageResource.GetResourceType().GetProperty(strProperty, BindingFlags.GetProperty | BindingFlags.Static | BindingFlags.NonPublic);
            if (pInfo != null)
            {
                strResult = (String)pInfo.GetValue(null, null);
            }
            return strResult;
        }
    }
}
