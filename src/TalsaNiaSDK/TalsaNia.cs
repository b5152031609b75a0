/*
 * Runs native upload and download transfers through the PaprikaWrapper bindings and translates the
 * library's progress reports into this SDK's own state pair. Init must run first: it sets the API
 * key, restores or creates one shared auth token from the token file, and builds one shared option
 * set. The Create methods wrap a native task handle, and SetListener records a managed listener
 * inside the task value. Start copies that value into unmanaged memory and hands the copy's
 * address to the native library as the callback user pointer. Callback reads the copy back, maps
 * the states, forwards them to the listener, and frees the copy on FINISHED or ERROR.
 */
namespace TalsaNiaSDK
{
    using Paprika;
    using BrileTor;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    public class TalsaNia
    {
        /// <summary>
        /// The native library calls this with the user pointer that Start registered, so the task
        /// it reads back reflects the struct as it was when Start ran. Each listed (state,
        /// detailed) pair maps to its counterpart. Any other ERROR becomes ERROR_SERVER, and any
        /// TRANSFERRING becomes TRANSFERRING. Pairs that match nothing stay UNDEFINED and are not
        /// forwarded.
        /// </summary>
        public static void Callback(PaprikaState pState, PaprikaDetailedState pDetailedState, IntPtr param, IntPtr userptr)
        {
            var task = Marshal.PtrToStructure<TalsaNiaTask>(userptr);
            // A zero listener field means SetListener was never called for this task. State
            // mapping and the terminal free below still run in that case.
            var listener = task.listener == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<TalsaNiaListener>(task.listener);

            var saState = TalsaNiaState.TALSANIA_STATE_UNDEFINED;
            var saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_UNDEFINED;

            if (pState == PaprikaState.PAPRIKA_STATE_FINISHED && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_FINISHED_SUCCESS)
            {
                saState = TalsaNiaState.TALSANIA_STATE_FINISHED;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_SUCCESS;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_FINISHED && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_FINISHED_CANCEL)
            {
                saState = TalsaNiaState.TALSANIA_STATE_FINISHED;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_CANCEL;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_FINISHED && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_FINISHED_ERROR)
            {
                saState = TalsaNiaState.TALSANIA_STATE_FINISHED;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_ERROR;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_ERROR && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_WRONG_API_KEY)
            {
                saState = TalsaNiaState.TALSANIA_STATE_ERROR;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_WRONG_API_KEY;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_ERROR && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_NO_REQUEST)
            {
                saState = TalsaNiaState.TALSANIA_STATE_ERROR;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_NO_REQUEST;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_ERROR && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_NO_EXIST_FILE)
            {
                saState = TalsaNiaState.TALSANIA_STATE_ERROR;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_NO_EXIST_FILE;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_ERROR && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_FILE_NO_DOWNLOAD_PATH)
            {
                saState = TalsaNiaState.TALSANIA_STATE_ERROR;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_FILE_NO_DOWNLOAD_PATH;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_ERROR && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_FILE_NO_DISK_SPACE)
            {
                saState = TalsaNiaState.TALSANIA_STATE_ERROR;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_FILE_NO_DISK_SPACE;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_ERROR && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_ERROR_NO_EXIST_KEY)
            {
                saState = TalsaNiaState.TALSANIA_STATE_ERROR;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_NO_EXIST_KEY;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_PREPARING && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_PREPARING_UPDATED_KEY)
            {
                saState = TalsaNiaState.TALSANIA_STATE_PREPARING;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_PREPARING_UPDATED_KEY;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_PREPARING && pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_PREPARING_UPDATED_FILE_LIST)
            {
                saState = TalsaNiaState.TALSANIA_STATE_PREPARING;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_PREPARING_UPDATED_FILE_LIST;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_ERROR)
            {
                // This branch is reached only when none of the specific error pairs above matched.
                // For example, ERROR paired with a detailed state not listed here is reported as
                // ERROR_SERVER.
                saState = TalsaNiaState.TALSANIA_STATE_ERROR;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_SERVER;
            }
            else if (pState == PaprikaState.PAPRIKA_STATE_TRANSFERRING)
            {
                saState = TalsaNiaState.TALSANIA_STATE_TRANSFERRING;
                saDetailedState = TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_TRANSFERRING;
            }
            else if (pDetailedState == PaprikaDetailedState.PAPRIKA_DETAILED_STATE_PREPARING_UPDATED_DEVICE_ID)
            {
                // Here the shared token holds new device credentials. They are saved to the token
                // file as two lines, id first and then password, so that a later Init can pass
                // them to paprika_auth_create_with_deviceid. The mapped state stays UNDEFINED, so
                // no listener is called for this event.
                var deviceId = Marshal.PtrToStringAnsi(PaprikaWrapper.paprika_auth_get_device_id(gToken));
                var devicePw = Marshal.PtrToStringAnsi(PaprikaWrapper.paprika_auth_get_device_password(gToken));

                try
                {
                    // File.CreateText replaces any existing file. An exception, such as a missing
                    // folder, is caught and the callback goes on to its remaining steps.
                    using (var tokenFileStream = File.CreateText(gTokenPath))
                    {
                        tokenFileStream.WriteLine(deviceId);
                        tokenFileStream.WriteLine(devicePw);
                    }
                }
                catch (Exception)
                {
                    // skip refresh token
                    // maybe not fatal
                }
            }

            // Only mapped states are forwarded. param is passed through unchanged, and the
            // listener's user pointer is the one that SetListener stored in the task.
            if (listener != null && saState != TalsaNiaState.TALSANIA_STATE_UNDEFINED && saDetailedState != TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_UNDEFINED)
            {
                listener(saState, saDetailedState, param, task.listenerUserPtr);
            }

            // FINISHED and ERROR are treated as terminal. The unmanaged copy made in Start is
            // freed after the listener has returned, then dropped from TaskPtrQueue under its
            // lock.
            if (saState == TalsaNiaState.TALSANIA_STATE_FINISHED || saState == TalsaNiaState.TALSANIA_STATE_ERROR)
            {
                Marshal.FreeHGlobal(userptr);
                lock (TaskPtrQueue) TaskPtrQueue.Remove(userptr);
            }
        }


        /// <summary>
        /// Holds the addresses of the unmanaged TalsaNiaTask copies for started tasks that have not
        /// yet reached a terminal state. Start adds to it and Callback removes from it, both while
        /// holding its lock.
        /// </summary>
        private static readonly List<IntPtr> TaskPtrQueue = new List<IntPtr>();
        /// <summary>
        /// gToken and gOption are shared by every task. Init creates each one only while it is
        /// zero, Start attaches both to each task, and Cleanup closes them and zeroes them so a
        /// later Init builds them again.
        /// </summary>
        private static IntPtr gToken;
        /// <summary>
        /// Replaced on every Init. Callback writes refreshed device credentials to this path.
        /// </summary>
        private static string gTokenPath = null;
        private static IntPtr gOption;
        /// <summary>
        /// Held in a static field so the delegate given to native code as a function pointer stays
        /// reachable by the garbage collector after paprika_set_listner returns.
        /// </summary>
        private static PaprikaListener _listener;
        /// <summary>
        /// These are unmanaged buffers whose addresses go to paprika_option_set_value. They stay
        /// allocated and are reused until Cleanup frees them.
        /// </summary>
        private static IntPtr _profileNamePtr;
        private static IntPtr _multiUploadPtr;

        /// <summary>
        /// Call before creating tasks. The token, option and the two option buffers are created once
        /// and reused by later calls until Cleanup releases them.
        /// </summary>
        public void Init(string apiKey, string tokenPath)
        {
            PaprikaWrapper.paprika_set_apikey(apiKey);
            gTokenPath = tokenPath;

            // Saved credentials are used only when the file supplies both a non-empty id line and
            // a non-empty password line. Otherwise a fresh auth is created, and its credentials
            // reach the token file later through the device-ID branch in Callback.
            if (gToken == IntPtr.Zero)
            {
                string id = null;
                string pw = null;

                if (File.Exists(gTokenPath))
                {
                    using (var tokenFileStream = File.OpenText(gTokenPath))
                    {
                        id = tokenFileStream.ReadLine();
                        pw = tokenFileStream.ReadLine();
                    }
                }

                if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(pw))
                {
                    gToken = PaprikaWrapper.paprika_auth_create_with_deviceid(id, pw);
                }
                else
                {
                    gToken = PaprikaWrapper.paprika_auth_create();
                }
            }

            if (gOption == IntPtr.Zero)
            {
                gOption = PaprikaWrapper.paprika_option_create();
            }

            if (_profileNamePtr == IntPtr.Zero)
                _profileNamePtr = Marshal.StringToHGlobalAuto(Constants.SA_PRODUCT_NAME);
            if (_multiUploadPtr == IntPtr.Zero)
                _multiUploadPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
            // Rewritten on every Init, so the parallel-transfer option is always 1 after this
            // call.
            Marshal.WriteInt32(_multiUploadPtr, 0, 1);

            PaprikaWrapper.paprika_option_set_value(gOption, PaprikaOptionKey.PAPRIKA_OPTION_PROFILE_NAME, _profileNamePtr);
            PaprikaWrapper.paprika_option_set_value(gOption, PaprikaOptionKey.PAPRIKA_OPTION_PARALLEL_TRANSFER, _multiUploadPtr);
            PaprikaWrapper.paprika_local_set_appinfo(Constants.SA_PRODUCT_NAME, Constants.SA_ADDIN_VERSION.ToVersionCode());
        }

        /// <summary>
        /// Closes the shared token and option and frees both option buffers. All four fields are
        /// then zeroed so the next Init recreates them instead of reusing released handles.
        /// </summary>
        public void Cleanup()
        {
            PaprikaWrapper.paprika_auth_close(gToken);
            PaprikaWrapper.paprika_option_close(gOption);
            Marshal.FreeHGlobal(_profileNamePtr);
            Marshal.FreeHGlobal(_multiUploadPtr);
            gToken = gOption = _profileNamePtr = _multiUploadPtr = IntPtr.Zero;
        }

        

        /// <summary>
        /// The Create methods only build a native task; nothing runs until Start. fileNumber is
        /// passed as the count of entries in files, cast to uint.
        /// </summary>
        public TalsaNiaTask CreateSend(string[] files, int fileNumber)
        {
            return new TalsaNiaTask {task = PaprikaWrapper.paprika_create_upload(files, (uint) fileNumber, PaprikaTransferMode.PAPRIKA_TRANSFER_UPLOAD)};
        }

        public TalsaNiaTask CreateSendByKey(string[] files, int fileNumber, string key)
        {
            return new TalsaNiaTask {task = PaprikaWrapper.paprika_create_upload_by_key(files, (uint) fileNumber, key, PaprikaTransferMode.PAPRIKA_TRANSFER_UPLOAD)};
        }

        public TalsaNiaTask CreateReceive(string key, string destDirPath)
        {
            return new TalsaNiaTask {task = PaprikaWrapper.paprika_create_download(key, destDirPath)};
        }

        /// <summary>
        /// Call SetListener before Start. The task value, listener included, is copied into a new
        /// unmanaged block here, so later changes to the caller's struct are not seen by Callback.
        /// Callback frees this block when the task reaches a terminal state.
        /// </summary>
        public void Start(ref TalsaNiaTask task)
        {
            var ptr = task.task;

            _listener = _listener ?? new PaprikaListener(Callback);
            var ptrTask = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TalsaNiaTask)));
            // fDeleteOld is false because the newly allocated block holds no earlier structure to
            // release.
            Marshal.StructureToPtr(task, ptrTask, false);
            lock (TaskPtrQueue) TaskPtrQueue.Add(ptrTask);

            PaprikaWrapper.paprika_set_auth(ptr, gToken);
            PaprikaWrapper.paprika_set_option(ptr, gOption);
            PaprikaWrapper.paprika_set_listner(ptr, _listener, ptrTask);

            PaprikaWrapper.paprika_start(ptr);
        }

        public void Cancel(ref TalsaNiaTask task)
        {
            PaprikaWrapper.paprika_cancel(task.task);
        }

        public bool IsRunning(TalsaNiaTask task)
        {
            return PaprikaWrapper.paprika_is_running(task.task);
        }

        public void Wait(TalsaNiaTask task)
        {
            PaprikaWrapper.paprika_wait(task.task);
        }

        public void Close(TalsaNiaTask task)
        {
            PaprikaWrapper.paprika_close(task.task);
        }

        /// <summary>
        /// Only the raw function pointer for func is stored. The caller must keep the func delegate
        /// alive for as long as the task can call back.
        /// </summary>
        public void SetListener(ref TalsaNiaTask task, ref TalsaNiaListener func, IntPtr userptr)
        {
            task.listener = Marshal.GetFunctionPointerForDelegate(func);
            task.listenerUserPtr = userptr;
        }
    }
}
