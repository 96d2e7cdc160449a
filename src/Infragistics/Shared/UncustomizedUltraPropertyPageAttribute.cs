/*
 * Marks a class with a tab caption and a property control type, given either as a Type or as a
 * type name string. Several of these attributes can be placed on one class.
 */
using System;
using System.Globalization;

namespace Infragistics.Shared
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class UncustomizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
    {
        public UncustomizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        public UncustomizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        /// <summary>
        /// Each read passes the base caption to ResourceFinder.GetUncustomizedString with a null
        /// culture and returns that result rather than the stored text.
        /// </summary>
        public override string TabCaption
        {
            get
            {
                // Should always pass CurrentCulture even if it's null.
                return ResourceFinder.GetUncustomizedString((CultureInfo)null, base.TabCaption);
            }
        }
    }
}
