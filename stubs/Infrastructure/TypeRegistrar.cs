// Stand-in for the host program's infrastructure: the host's registrar, which keeps the
// registered types in the order they were registered.
using System;
using System.Collections.Generic;

namespace CYLATRO.Infrastructure.Ioc
{
    public class TypeRegistrar : ITypeRegistrar
    {
        public List<Type> RegisteredTypes { get; } = new List<Type>();

        public void RegisterType<T>()
        {
            RegisteredTypes.Add(typeof(T));
        }
    }
}
