// Stand-in for the Office runtime's add-in base (the part of Visual Studio Tools for Office that
// Outlook loads): OutlookAddInBase, Factory and CustomTaskPaneCollection, with the members the
// add-in's generated code calls. The stand-in Outlook (stubs/Outlook) plays the runtime's part.
namespace Microsoft.Office.Tools
{
    using System;

    /// <summary>
    /// The add-in's custom task panes.
    /// </summary>
    public interface CustomTaskPaneCollection : IDisposable
    {
        void BeginInit();

        void EndInit();
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using System;
    using Microsoft.Office.Core;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    /// <summary>
    /// Creates the runtime's objects for the add-in.
    /// </summary>
    public interface Factory
    {
        CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItem, string primaryCookie, string identifier, object containerComponent);
    }

    /// <summary>
    /// Base of an Outlook add-in: the runtime calls it through IEntryPoint.
    /// </summary>
    public class OutlookAddInBase : IEntryPoint
    {
        private readonly IServiceProvider _serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            _serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        /// <summary>
        /// Cached data host; Outlook add-ins have none.
        /// </summary>
        protected IDataHost DataHost => null;

        /// <summary>
        /// Gets a host object (such as the Outlook Application) from the runtime's service provider.
        /// </summary>
        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)_serviceProvider.GetService(type);
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void InitializeDataBindings()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        protected void BeginInit()
        {
        }

        protected void EndInit()
        {
        }

        void IEntryPoint.Initialize() => Initialize();

        void IEntryPoint.InitializeDataBindings() => InitializeDataBindings();

        void IEntryPoint.FinishInitialization() => FinishInitialization();

        void IEntryPoint.OnShutdown() => OnShutdown();

        IRibbonExtensibility IEntryPoint.CreateRibbonExtensibilityObject() => CreateRibbonExtensibilityObject();
    }
}
