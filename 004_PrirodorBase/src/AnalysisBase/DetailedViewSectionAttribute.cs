/*
 * Defines an attribute for fields that holds one section string, returned by Section exactly as
 * passed to the constructor.
 */
using System;

namespace Prirodor.Base.AnalysisBase {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class DetailedViewSectionAttribute : Attribute {
        private readonly string section;

        public string Section {
            get { return this.section; }
        } 

        public DetailedViewSectionAttribute(string section) {
            this.section = section;
        }
    }
}
