/*
 * Treats two templates as equal when their InstanceIdentifier Guids match, so hash sets and
 * Distinct keep one entry per instance whatever the other fields hold. The same reference,
 * including two nulls, is equal, and a single null is not.
 */
using System;
using System.Collections.Generic;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Compares the <see cref="ChecklistTemplate"/> entity
    /// </summary>
   public class ChecklistTemplateComparer : IEqualityComparer<ChecklistTemplate>
    {
        public bool Equals(ChecklistTemplate a, ChecklistTemplate b)
        {
            if (a == b)
            {
                return true;
            }

            if (a != null && b != null)
            {
                return (a.InstanceIdentifier).Equals(b.InstanceIdentifier);
            }
            else
                return false;
        }

        public int GetHashCode(ChecklistTemplate obj)
        {
            return obj.InstanceIdentifier.GetHashCode();
        }
    }
}
