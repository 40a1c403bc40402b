using System;
using System.ComponentModel.Design;
using System.Reflection;

namespace OSControl.Editor
{
    /// <summary>
    /// Resolves type names among the loaded assemblies. The component serialization that copy,
    /// paste and undo run through finds types only through this service.
    /// </summary>
    class TypeResolutionService : ITypeResolutionService
    {
        public Assembly GetAssembly(AssemblyName name)
        {
            return GetAssembly(name, false);
        }

        public Assembly GetAssembly(AssemblyName name, bool throwOnError)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch (Exception) when (!throwOnError)
            {
                return null;
            }
        }

        public string GetPathOfAssembly(AssemblyName name)
        {
            Assembly assembly = GetAssembly(name);
            return assembly == null ? null : assembly.Location;
        }

        public Type GetType(string name)
        {
            return GetType(name, false, false);
        }

        public Type GetType(string name, bool throwOnError)
        {
            return GetType(name, throwOnError, false);
        }

        public Type GetType(string name, bool throwOnError, bool ignoreCase)
        {
            // A name that is not assembly qualified is looked for in every loaded assembly.
            Type type = Type.GetType(name, false, ignoreCase);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (type != null)
                {
                    break;
                }
                type = assembly.GetType(name, false, ignoreCase);
            }
            if (type == null && throwOnError)
            {
                throw new TypeLoadException("Type not found: " + name);
            }
            return type;
        }

        public void ReferenceAssembly(AssemblyName name)
        {
        }
    }
}
