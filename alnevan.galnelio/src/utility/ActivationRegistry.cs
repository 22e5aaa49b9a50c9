using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Creates instances of the concrete subclasses of T by name. FillRegistry registers each type
    /// under typeNameToKey(type name); Create looks a name up through nameToKey and calls the
    /// constructor chosen by BindConstructor.
    /// </summary>
    public class ActivationRegistry<T> where T : class
    {
        private readonly Func<string, string> _typeNameToKey;
        private readonly Func<string, string> _nameToKey;
        private readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        private readonly Dictionary<string, ConstructorInfo> _constructors = new Dictionary<string, ConstructorInfo>();

        public ActivationRegistry(Func<string, string> typeNameToKey, Func<string, string> nameToKey)
        {
            _typeNameToKey = typeNameToKey;
            _nameToKey = nameToKey;
        }

        /// <summary>
        /// Registers every concrete, non-generic class of the assembly that can be used as a T.
        /// A later type with the same key replaces an earlier one.
        /// </summary>
        public void FillRegistry(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            foreach (var type in types)
            {
                if (type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && typeof(T).IsAssignableFrom(type))
                {
                    _types[_typeNameToKey(type.Name)] = type;
                }
            }
        }

        /// <summary>
        /// Chooses, on every registered type, the public constructor taking these parameter types;
        /// types without one cannot be created.
        /// </summary>
        public void BindConstructor(params Type[] parameterTypes)
        {
            _constructors.Clear();
            foreach (var pair in _types)
            {
                var constructor = pair.Value.GetConstructor(parameterTypes);
                if (constructor != null)
                {
                    _constructors[pair.Key] = constructor;
                }
            }
        }

        /// <summary>
        /// A new instance of the type registered for name, or null when none is.
        /// </summary>
        public T Create(string name, params object[] args)
        {
            if (name == null)
            {
                return null;
            }

            ConstructorInfo constructor;
            if (!_constructors.TryGetValue(_nameToKey(name), out constructor))
            {
                return null;
            }

            return (T)constructor.Invoke(args);
        }
    }
}
