// Stands in for Java.Lang.Reflect.Method: a method called through reflection. It calls the managed
// method of that name where the type has one; a hidden Java method (such as a device's removeBond) does
// not exist here, so calling it does nothing.
using System;
using System.Linq;
using System.Reflection;

namespace Java.Lang.Reflect
{
    public sealed class Method : Java.Lang.Object
    {
        private readonly Type _type;

        public Method(Type type, string name)
        {
            _type = type;
            Name = name;
        }

        public string Name { get; }

        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args)
        {
            var managedName = char.ToUpperInvariant(Name[0]) + Name.Substring(1);
            var count = args?.Length ?? 0;
            var method = _type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == managedName && m.GetParameters().Length == count);
            return method?.Invoke(receiver, args) as Java.Lang.Object;
        }
    }
}
