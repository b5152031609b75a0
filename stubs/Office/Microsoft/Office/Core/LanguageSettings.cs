// Stand-in for the Office interop type of this name (moved from the add-in, [TypeIdentifier] dropped).
namespace Microsoft.Office.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Surfaces language settings for the Microsoft Office application.
    /// </summary>
    [ComImport]
    [Guid("000C0353-0000-0000-C000-000000000046")]
    public interface LanguageSettings : _IMsoDispObj
    {
        /// <summary>
        /// Gets the four-digit Language ID for a specified identifier.
        /// </summary>
        /// <param name="Id">
        /// Language identifier.
        /// </param>
        [DispId(1)]
        LanguageIDs LanguageID { get; }
    }

    /// <summary>
    /// Stand-in: C# cannot declare the named indexed property LanguageID[Id], so LanguageID
    /// returns this indexable object.
    /// </summary>
    public interface LanguageIDs
    {
        int this[[In] MsoAppLanguageID Id] { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Specifies various languages used with Microsoft Office programs.
    /// </summary>
    public enum MsoAppLanguageID
    {
        /// <summary>
        /// Language selected during installation.
        /// </summary>
        msoLanguageIDInstall = 1,
        /// <summary>
        /// User interface language currently in use; a localized add-in can read this to pick its
        /// resource culture.
        /// </summary>
        msoLanguageIDUI = 2,
        /// <summary>
        /// Language used for online Help.
        /// </summary>
        msoLanguageIDHelp = 3,
        /// <summary>
        /// Language of the running executable mode.
        /// </summary>
        msoLanguageIDExeMode = 4,
        /// <summary>
        /// User interface language that was in effect before the current one.
        /// </summary>
        msoLanguageIDUIPrevious = 5,
    }
}
