// Stand-in for the Office runtime's loader types: the attribute that marks the add-in's startup
// class, the entry point the runtime calls, and the cached data host.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    using System;
    using Microsoft.Office.Core;

    /// <summary>
    /// Marks the class the runtime constructs when it loads the add-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    /// <summary>
    /// What the runtime calls on the startup object, in this order: Initialize,
    /// InitializeDataBindings, FinishInitialization; then the ribbon; OnShutdown at the end.
    /// </summary>
    public interface IEntryPoint
    {
        void Initialize();

        void InitializeDataBindings();

        void FinishInitialization();

        void OnShutdown();

        IRibbonExtensibility CreateRibbonExtensibilityObject();
    }

    /// <summary>
    /// Holds the document's cached data.
    /// </summary>
    public interface IDataHost
    {
        bool IsCacheInitialized { get; }

        void FillCachedData(object hostItem);

        void StartCaching(object hostItem, string memberName);

        void StopCaching(object hostItem, string memberName);

        bool IsCached(object hostItem, string memberName);

        bool NeedsFill(object hostItem, string memberName);
    }
}
