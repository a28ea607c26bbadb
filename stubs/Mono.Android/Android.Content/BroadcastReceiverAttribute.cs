// Stands in for Android.Content.BroadcastReceiverAttribute: manifest data of a receiver.
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }

        public bool Exported { get; set; }

        public string Name { get; set; }

        public string Permission { get; set; }
    }
}
