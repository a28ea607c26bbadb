/*
 * Plain value pair that pairs an instance GUID with an integer list key.
 */
using System;

namespace RalmeMex.DataServices
{
    public struct ChecklistData
    {
        public Guid InstanceIdentifier;
        public int ListKey;
    }
}
