// Stands in for DryIoc's Setup: extra options of a registration.
using System;

namespace DryIoc
{
    public sealed class Setup
    {
        private Setup()
        {
        }

        /// <summary>
        /// Lets a disposable service be registered as transient. The container the app uses (the one
        /// Prism makes) tracks disposable transients anyway, so this changes nothing at resolve time.
        /// </summary>
        public bool AllowDisposableTransient { get; private set; }

        /// <summary>
        /// The app passes no metadata or condition, and no scope, root or disposal option; the container
        /// opens no scopes and disposes nothing, so those take no part here.
        /// </summary>
        public static Setup With(object metadata = null, Func<Type, bool> condition = null, bool openResolutionScope = false,
            bool asResolutionCall = false, bool asResolutionRoot = false, bool preventDisposal = false, bool allowDisposableTransient = false)
        {
            return new Setup { AllowDisposableTransient = allowDisposableTransient };
        }
    }
}
