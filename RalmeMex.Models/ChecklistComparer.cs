/*
 * Treats two Checklist objects as equal when their InstanceIdentifier Guids match, and hashes on
 * that Guid, so set and LINQ operations keep one entry per instance.
 */
using System;
using System.Collections.Generic;

namespace RalmeMex.Models
{
    public class ChecklistComparer : IEqualityComparer<Checklist>
    {
        public bool Equals(Checklist a, Checklist b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            return a.InstanceIdentifier.Equals(b.InstanceIdentifier);
        }

        public int GetHashCode(Checklist obj)
        {
            return obj.InstanceIdentifier.GetHashCode();
        }
    }
}
