using System;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Names a trace module; placed on the module's installer class with the module's and its
    /// provider's identifiers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class TraceModuleAttribute : Attribute
    {
        public TraceModuleAttribute(string name, string moduleId, string providerId)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
