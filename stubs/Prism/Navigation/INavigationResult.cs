// Stands in for Prism's INavigationResult: whether a navigation went through.
using System;

namespace Prism.Navigation
{
    public interface INavigationResult
    {
        bool Success { get; }

        Exception Exception { get; }
    }
}
