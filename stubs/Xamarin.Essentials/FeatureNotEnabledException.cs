// Stands in for Xamarin.Essentials.FeatureNotEnabledException.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException(string message)
            : base(message)
        {
        }
    }
}
