/*
 * Marker attribute with no members, allowed only on properties.
 */
using System;

namespace RalmeMex.Entities
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DetailIdentifierAttribute : Attribute
    {
    }
}
