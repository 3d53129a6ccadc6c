// Stand-in for Zenject's reflection of injectable constructors, fields, properties and methods (the Zenject library is not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject
{
    /// <summary>One injectable value: a constructor or method parameter, a field or a property.</summary>
    internal sealed class InjectSpec
    {
        public Type MemberType;
        public object Id;
        public bool Optional;
        public string Name;
        public bool HasDefault;
        public object DefaultValue;
        public Action<object, object> Setter;
    }

    internal sealed class InjectMethod
    {
        public MethodInfo Method;
        public InjectSpec[] Parameters;
    }

    internal sealed class InjectTypeInfo
    {
        private const BindingFlags _Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, InjectTypeInfo> s_Cache = new Dictionary<Type, InjectTypeInfo>();

        public ConstructorInfo Constructor;
        public InjectSpec[] ConstructorParameters = new InjectSpec[0];
        public readonly List<InjectSpec> Members = new List<InjectSpec>();
        public readonly List<InjectMethod> Methods = new List<InjectMethod>();

        public static InjectTypeInfo Get(Type type)
        {
            if (!s_Cache.TryGetValue(type, out var info))
            {
                info = Build(type);
                s_Cache[type] = info;
            }
            return info;
        }

        private static InjectTypeInfo Build(Type type)
        {
            var info = new InjectTypeInfo();
            if (!type.IsAbstract && !type.IsValueType && !typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                info.Constructor = ChooseConstructor(type);
                if (info.Constructor != null)
                {
                    info.ConstructorParameters = info.Constructor.GetParameters().Select(FromParameter).ToArray();
                }
            }

            // Base classes first, as Zenject injects them.
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            foreach (var t in chain)
            {
                foreach (var field in t.GetFields(_Flags))
                {
                    var attribute = field.GetCustomAttribute<InjectAttribute>();
                    if (attribute != null)
                    {
                        info.Members.Add(new InjectSpec { MemberType = field.FieldType, Id = attribute.Id, Optional = attribute.Optional, Name = field.Name, Setter = field.SetValue });
                    }
                }
                foreach (var property in t.GetProperties(_Flags))
                {
                    var attribute = property.GetCustomAttribute<InjectAttribute>();
                    if (attribute != null)
                    {
                        info.Members.Add(new InjectSpec { MemberType = property.PropertyType, Id = attribute.Id, Optional = attribute.Optional, Name = property.Name, Setter = PropertySetter(t, property) });
                    }
                }
                foreach (var method in t.GetMethods(_Flags))
                {
                    if (method.GetCustomAttribute<InjectAttribute>() != null)
                    {
                        info.Methods.Add(new InjectMethod { Method = method, Parameters = method.GetParameters().Select(FromParameter).ToArray() });
                    }
                }
            }
            return info;
        }

        /// <summary>[Inject] constructor, else the only public one, else the one with the fewest parameters.</summary>
        private static ConstructorInfo ChooseConstructor(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (constructors.Length <= 1)
            {
                return constructors.FirstOrDefault();
            }
            var marked = constructors.Where(c => c.GetCustomAttribute<InjectAttribute>() != null).ToArray();
            if (marked.Length == 1)
            {
                return marked[0];
            }
            var publics = constructors.Where(c => c.IsPublic).ToArray();
            if (publics.Length == 1)
            {
                return publics[0];
            }
            return constructors.OrderBy(c => c.GetParameters().Length).First();
        }

        private static InjectSpec FromParameter(ParameterInfo parameter)
        {
            var attribute = parameter.GetCustomAttribute<InjectAttribute>();
            return new InjectSpec
            {
                MemberType = parameter.ParameterType,
                Id = attribute?.Id,
                Optional = (attribute != null && attribute.Optional) || parameter.HasDefaultValue,
                Name = parameter.Name,
                HasDefault = parameter.HasDefaultValue,
                DefaultValue = parameter.HasDefaultValue ? parameter.DefaultValue : null,
            };
        }

        private static Action<object, object> PropertySetter(Type declaringType, PropertyInfo property)
        {
            var setter = property.GetSetMethod(true);
            if (setter != null)
            {
                return (target, value) => setter.Invoke(target, new[] { value });
            }
            var backingField = declaringType.GetField("<" + property.Name + ">k__BackingField", _Flags);
            if (backingField != null)
            {
                return backingField.SetValue;
            }
            throw new ZenjectException("Property '" + declaringType.Name + "." + property.Name + "' is marked [Inject] but has no setter.");
        }
    }
}
