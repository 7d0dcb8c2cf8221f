using System;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Names a trace module and its identifiers; placed on the module's installer class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class TraceModuleAttribute : Attribute
    {
        public TraceModuleAttribute(string name, string moduleId, string providerId)
        {
            Name = name;
            ModuleId = new Guid(moduleId);
            ProviderId = new Guid(providerId);
        }

        public string Name { get; }

        public Guid ModuleId { get; }

        public Guid ProviderId { get; }
    }
}
