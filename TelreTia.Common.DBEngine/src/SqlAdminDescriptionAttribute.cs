using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace TelreTia.Common.DBEngine
{
    /// <devdoc>
    /// <para>
    /// Specifies a description for a property or event.
    /// </para>
    /// </devdoc>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class SqlAdminDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// The first read of Description swaps the stored text for its SR.GetString lookup, and
        /// this flag keeps that lookup to once per instance.
        /// </summary>
        private bool replaced = false;

        public SqlAdminDescriptionAttribute(String description) : base(description)
        {
        }
   
        /// <devdoc>
        /// <para>
        /// Gets the description stored in this attribute.
        /// </para>
        /// </devdoc>
        public override String Description {
            get {
                if (!replaced) {
                    replaced = true;
                    // base.Description is the lookup key on the first read only. After this line
                    // the base getter returns the looked-up text.
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }

    }
}
