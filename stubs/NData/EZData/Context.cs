// Stand-in for NData's EZData.Context (NData can't be had here): finds its properties, collections and commands by path.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace EZData
{
    public class Context : IContext
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        readonly Dictionary<Property, Property<int>> _enumProxies = new Dictionary<Property, Property<int>>();

        public Property<T> FindProperty<T>(string path) { return FindProperty<T>(path, null); }

        public Property<T> FindProperty<T>(string path, NguiBaseBinding binding)
        {
            return Resolve(path, "Property", "") as Property<T>;
        }

        // An enum property is shown as an int property that writes back to it.
        public Property<int> FindEnumProperty(string path, NguiBaseBinding binding)
        {
            var p = Resolve(path, "Property", "") as Property;
            if (p == null || p is Property<int>) return p as Property<int>;
            Property<int> proxy;
            if (_enumProxies.TryGetValue(p, out proxy)) return proxy;
            var t = p.GetType();
            while (t != null && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Property<>))) t = t.BaseType;
            if (t == null || !t.GetGenericArguments()[0].IsEnum) return null;
            var m = typeof(Context).GetMethod("EnumProxy", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(t.GetGenericArguments()[0]);
            proxy = (Property<int>)m.Invoke(null, new object[] { p });
            _enumProxies[p] = proxy;
            return proxy;
        }

        public Collection FindCollection(string path, NguiBaseBinding binding)
        {
            return Resolve(path, "", "Collection", "Property") as Collection;
        }

        public Delegate FindCommand(string path, NguiBaseBinding binding)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var dot = path.LastIndexOf('.');
            var owner = dot < 0 ? this : ContextOf(Resolve(path.Substring(0, dot), "EzVariableContext", "Property", ""));
            var name = path.Substring(dot + 1);
            for (var t = owner != null ? owner.GetType() : null; t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, Flags, null, Type.EmptyTypes, null);
                if (m != null && m.ReturnType == typeof(void)) return Delegate.CreateDelegate(typeof(Action), owner, m);
            }
            return null;
        }

        internal VariableContext FindVariableContext(string path)
        {
            return Resolve(path, "EzVariableContext", "") as VariableContext;
        }

        internal Context FindContext(string path)
        {
            return ContextOf(Resolve(path, "EzVariableContext", "Property", ""));
        }

        // Each segment but the last names a sub-context; the last is looked up with the suffixes in turn.
        object Resolve(string path, params string[] suffixes)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var parts = path.Split('.');
            Context node = this;
            for (int i = 0; i < parts.Length - 1 && node != null; ++i)
                node = ContextOf(Member(node, parts[i], "EzVariableContext", "Property", ""));
            return node != null ? Member(node, parts[parts.Length - 1], suffixes) : null;
        }

        static Context ContextOf(object value)
        {
            var p = value as Property;
            return (p != null ? p.BoxedValue : value) as Context;
        }

        static object Member(object owner, string name, params string[] suffixes)
        {
            foreach (var suffix in suffixes)
            {
                for (var t = owner.GetType(); t != null; t = t.BaseType)
                {
                    var p = t.GetProperty(name + suffix, Flags);
                    if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(owner, null);
                    var f = t.GetField(name + suffix, Flags);
                    if (f != null) return f.GetValue(owner);
                }
            }
            return null;
        }

        static Property<int> EnumProxy<TEnum>(Property<TEnum> source) where TEnum : struct
        {
            var proxy = new Property<int>(Convert.ToInt32(source.GetValue()));
            source.OnChange += () => proxy.SetValue(Convert.ToInt32(source.GetValue()));
            proxy.OnChange += () => source.SetValue((TEnum)Enum.ToObject(typeof(TEnum), proxy.GetValue()));
            return proxy;
        }
    }
}
