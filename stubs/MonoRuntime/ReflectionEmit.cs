// Stand-in for the .NET Framework members of Unity's Mono runtime that .NET no longer has (dynamic assemblies).
using System.Reflection;
using System.Reflection.Emit;

namespace System
{
    public static class AppDomainExtensions
    {
        /// <summary>Mono's overload with a save folder; a run-only assembly never uses the folder.</summary>
        public static AssemblyBuilder DefineDynamicAssembly(this AppDomain domain, AssemblyName name, AssemblyBuilderAccess access, string dir) =>
            AssemblyBuilder.DefineDynamicAssembly(name, access);
    }
}

namespace System.Reflection.Emit
{
    public static class AssemblyBuilderExtensions
    {
        /// <summary>Mono's overload with a file name; a run-only module is never saved.</summary>
        public static ModuleBuilder DefineDynamicModule(this AssemblyBuilder assembly, string name, string fileName) =>
            assembly.DefineDynamicModule(name);
    }
}
