// Stands in for Java.Lang.Class: a class seen through reflection. Without a Java VM its methods are
// looked up on the managed type.
using System;

namespace Java.Lang
{
    public sealed class Class : Object
    {
        public Class(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public string Name => Type.FullName;

        public Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            return new Reflect.Method(Type, name);
        }
    }
}
