// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class AddInBase
    {
        readonly IServiceProvider serviceProvider;

        public AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        // The cache provider, when the host's service provider offers one.
        protected object DataHost => serviceProvider?.GetService(typeof(ICachedDataProvider));

        // The host's service provider hands out the host items by type (e.g. the PowerPoint Application).
        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)serviceProvider?.GetService(type);

        public void BeginInit() { }
        public void EndInit() { }

        protected internal virtual void Initialize() { }
        protected internal virtual void InitializeDataBindings() { }
        protected internal virtual void FinishInitialization() => OnStartup();
        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected internal virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        // As VSTO does by default: one instance of every ribbon class of the add-in's assembly.
        protected internal virtual IRibbonExtension[] CreateRibbonObjects() =>
            GetType().Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(RibbonBase).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IRibbonExtension)Activator.CreateInstance(t)).ToArray();
    }
}
