using System;
using System.Linq;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// Copies the public properties of one object onto the same-named writable properties of
    /// another. A value whose type differs is converted when it can be (e.g. int to long, or to
    /// the underlying type of a nullable or enum); other properties are left as they are.
    /// </summary>
    public static class CustomMapper
    {
        public static void Map(object source, object destination)
        {
            if (source == null || destination == null)
            {
                return;
            }
            var targets = destination.GetType().GetProperties().Where(p => p.CanWrite).ToDictionary(p => p.Name);
            foreach (var property in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                if (!targets.TryGetValue(property.Name, out var target))
                {
                    continue;
                }
                var value = property.GetValue(source);
                var targetType = Nullable.GetUnderlyingType(target.PropertyType) ?? target.PropertyType;
                if (value == null || target.PropertyType.IsInstanceOfType(value))
                {
                    if (value != null || !target.PropertyType.IsValueType || Nullable.GetUnderlyingType(target.PropertyType) != null)
                    {
                        target.SetValue(destination, value);
                    }
                }
                else if (targetType.IsEnum && value is IConvertible)
                {
                    target.SetValue(destination, Enum.ToObject(targetType, value));
                }
                else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(targetType))
                {
                    target.SetValue(destination, Convert.ChangeType(value, targetType));
                }
            }
        }
    }
}
