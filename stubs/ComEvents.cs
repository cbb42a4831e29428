namespace APHONELib.Stubs
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Stand-in for the .NET Framework runtime's hookup of COM events, which Mono lacks: where
    /// tapi.Event += handler would make the runtime create the [ComEventInterface] provider once per
    /// object and add the handler through it, Add does the same, and Release disposes the provider
    /// and releases the object, as the runtime does when a COM object goes.
    /// </summary>
    public static class ComEvents
    {
        private static readonly ConditionalWeakTable<object, object> providers = new ConditionalWeakTable<object, object>();

        public static void Add(object comObject, Delegate handler)
        {
            object provider;
            EventOf(comObject, out provider).AddEventHandler(provider, handler);
        }

        public static void Remove(object comObject, Delegate handler)
        {
            object provider;
            EventOf(comObject, out provider).RemoveEventHandler(provider, handler);
        }

        public static void Release(object comObject)
        {
            object provider;
            if (providers.TryGetValue(comObject, out provider))
            {
                providers.Remove(comObject);
                ((IDisposable)provider).Dispose();
            }
            Marshal.ReleaseComObject(comObject);
        }

        private static EventInfo EventOf(object comObject, out object provider)
        {
            Type eventInterface = comObject.GetType().GetInterfaces().First(type => type.IsDefined(typeof(ComEventInterfaceAttribute), false));
            Type providerType = eventInterface.GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            provider = providers.GetValue(comObject, owner => Activator.CreateInstance(providerType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { owner }, null));
            return eventInterface.GetEvent("Event");
        }
    }
}
