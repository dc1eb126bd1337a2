using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ETModel
{
    public static class AssemblyHelper
    {
        /// <summary>One instance of each concrete class of the assembly that is a T.</summary>
        public static IEnumerable<T> CreateAll<T>(Assembly assembly)
        {
            return assembly.GetTypes().Where(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t)).Select(t => (T)Activator.CreateInstance(t));
        }
    }
}
