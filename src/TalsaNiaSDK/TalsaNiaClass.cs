/*
 * Declares the managed half of a native interop contract: a cdecl callback delegate, the state
 * enumerations it receives, and structures mirroring native records. Values cross the boundary by
 * integer value and field position, so enum order and field order matter.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalsaNiaSDK
{
    /// <summary>
    /// Native code may invoke this through a function pointer, so the delegate instance must stay
    /// referenced while native code holds it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void TalsaNiaListener(TalsaNiaState state, TalsaNiaDetailedState detailedState, IntPtr param, IntPtr userptr);

    public enum TalsaNiaState
    {
        TALSANIA_STATE_UNDEFINED,
        TALSANIA_STATE_FINISHED,
        TALSANIA_STATE_ERROR,
        TALSANIA_STATE_PREPARING,
        TALSANIA_STATE_TRANSFERRING,
    };


    public enum TalsaNiaDetailedState
    {
        TALSANIA_DETAILED_STATE_UNDEFINED = 0,
        TALSANIA_DETAILED_STATE_FINISHED_SUCCESS,
        TALSANIA_DETAILED_STATE_FINISHED_CANCEL,
        TALSANIA_DETAILED_STATE_FINISHED_ERROR,
        TALSANIA_DETAILED_STATE_ERROR_WRONG_API_KEY,
        TALSANIA_DETAILED_STATE_ERROR_SERVER,
        TALSANIA_DETAILED_STATE_ERROR_NO_REQUEST,
        TALSANIA_DETAILED_STATE_ERROR_NO_EXIST_FILE,
        TALSANIA_DETAILED_STATE_ERROR_FILE_NO_DOWNLOAD_PATH,
        TALSANIA_DETAILED_STATE_ERROR_FILE_NO_DISK_SPACE,
        TALSANIA_DETAILED_STATE_ERROR_NO_EXIST_KEY,
        TALSANIA_DETAILED_STATE_PREPARING_UPDATED_KEY,
        TALSANIA_DETAILED_STATE_PREPARING_UPDATED_FILE_LIST,
        TALSANIA_DETAILED_STATE_TRANSFERRING,
    };

    /// <summary>
    /// String fields marshal as UTF-16 pointers, laid out in declaration order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct TalsaNiaTransferFileInfo
    {
        public string name;
        public string fullPath;
        public ulong size;
        public ulong sent;
    }

    public struct TalsaNiaTask
    {
        public IntPtr task;
        public IntPtr listener;
        public IntPtr listenerUserPtr;
    };

    /// <summary>
    /// fileInfo points to number consecutive TalsaNiaTransferFileInfo records.
    /// </summary>
    public struct TalsaNiaAllTransferFileInfo
    {
        public uint number;
        /// <summary>
        /// Record i lies at fileInfo plus i times Marshal.SizeOf of TalsaNiaTransferFileInfo; a
        /// zero number means there is none to read.
        /// </summary>
        public IntPtr fileInfo;
    }

  
}
