/*
 * An attribute, allowed only on fields, that holds one read-only string name set through its
 * constructor.
 */
using System;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Attributes {
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class RestEnumNameAttribute : Attribute {
        public string Name { get; }

        public RestEnumNameAttribute(string name) {
            this.Name = name;
        }
    }
}
