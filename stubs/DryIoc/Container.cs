// Stands in for DryIoc's Container: keeps registrations, builds services by constructor injection and
// keeps the objects whose reuse asks for it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public class Container : IContainer
    {
        private readonly Dictionary<Type, List<Registration>> _registrations = new Dictionary<Type, List<Registration>>();

        [ThreadStatic]
        private static HashSet<Type> _building;

        public Container()
        {
            UseInstance(typeof(IContainer), this);
        }

        /// <summary>
        /// The setup argument is ignored here, while DryIoc applies it to the registration.
        /// </summary>
        public void Register(Type serviceType, Type implementationType, Reuse reuse = null, Setup setup = null)
        {
            lock (_registrations)
            {
                if (!_registrations.TryGetValue(serviceType, out var list))
                {
                    _registrations[serviceType] = list = new List<Registration>();
                }
                // Each call appends, so earlier registrations stay and Resolve takes only the last
                // one, where DryIoc throws on finding more than one default registration.
                list.Add(new Registration { ImplementationType = implementationType, Reuse = reuse ?? Reuse.Transient });
            }
        }

        /// <summary>Replaces whatever the service type had with the given object.</summary>
        public void UseInstance(Type serviceType, object instance)
        {
            lock (_registrations)
            {
                _registrations[serviceType] = new List<Registration>
                {
                    new Registration { ImplementationType = instance?.GetType() ?? serviceType, Reuse = Reuse.Singleton, Instance = instance, HasInstance = true }
                };
            }
        }

        public bool IsRegistered(Type serviceType)
        {
            lock (_registrations)
            {
                return _registrations.ContainsKey(serviceType);
            }
        }

        /// <summary>Removes every registration of the service type; objects already built are not disposed.</summary>
        public void Unregister(Type serviceType)
        {
            lock (_registrations)
            {
                _registrations.Remove(serviceType);
            }
        }

        /// <summary>
        /// The last registration of the type wins; an unregistered concrete class is built as a transient.
        /// </summary>
        public object Resolve(Type serviceType)
        {
            Registration registration = FindRegistration(serviceType);
            if (registration == null)
            {
                if (!CanBuild(serviceType))
                {
                    throw new InvalidOperationException($"Unable to resolve {serviceType.FullName}: it is not registered.");
                }
                return Build(serviceType);
            }
            if (!registration.Reuse.KeepsInstance)
            {
                return Build(registration.ImplementationType);
            }
            lock (registration)
            {
                if (!registration.HasInstance)
                {
                    registration.Instance = Build(registration.ImplementationType);
                    registration.HasInstance = true;
                }
                return registration.Instance;
            }
        }

        private Registration FindRegistration(Type serviceType)
        {
            lock (_registrations)
            {
                return _registrations.TryGetValue(serviceType, out var list) ? list[list.Count - 1] : null;
            }
        }

        private static bool CanBuild(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition && type != typeof(string)
                && !typeof(Delegate).IsAssignableFrom(type);
        }

        private bool CanResolve(ParameterInfo parameter)
        {
            return parameter.HasDefaultValue || IsRegistered(parameter.ParameterType) || CanBuild(parameter.ParameterType);
        }

        /// <summary>
        /// Calls the public constructor with the most parameters that the registrations can all supply;
        /// only when there is none, one whose unregistered parameters are classes the container can build.
        /// </summary>
        private object Build(Type implementationType)
        {
            var constructors = implementationType.GetConstructors().OrderByDescending(c => c.GetParameters().Length).ToList();
            var constructor = constructors.FirstOrDefault(c => c.GetParameters().All(p => p.HasDefaultValue || IsRegistered(p.ParameterType)))
                ?? constructors.FirstOrDefault(c => c.GetParameters().All(CanResolve));
            if (constructor == null)
            {
                var missing = constructors.SelectMany(c => c.GetParameters()).Where(p => !CanResolve(p)).Select(p => p.ParameterType.FullName).Distinct();
                throw new InvalidOperationException($"Unable to resolve {implementationType.FullName}: nothing registered for {string.Join(", ", missing)}.");
            }
            _building = _building ?? new HashSet<Type>();
            if (!_building.Add(implementationType))
            {
                throw new InvalidOperationException($"Recursive dependency while building {implementationType.FullName}.");
            }
            try
            {
                var arguments = constructor.GetParameters()
                    .Select(p => p.HasDefaultValue && !IsRegistered(p.ParameterType) ? p.DefaultValue : Resolve(p.ParameterType))
                    .ToArray();
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
            finally
            {
                _building.Remove(implementationType);
            }
        }

        private sealed class Registration
        {
            public Type ImplementationType;
            public Reuse Reuse;
            public object Instance;
            public bool HasInstance;
        }
    }
}
