/*
 * Reads upload results from a native task, converts between DateTime and Unix seconds, and
 * declares the talsania.dll bindings that TalsaNia and these helpers call. Each getter asks
 * paprika_get_value for one value through a pointer-sized out parameter. It then treats that
 * pointer either as a string address or as a count of seconds. Auth, option and task objects cross
 * the boundary only as IntPtr handles, which the callers create and close.
 */
namespace TalsaNiaSDK
{
    using Paprika;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public static class Extension
    {
        /// <summary>
        /// The out pointer is read as a null-terminated ANSI string. A zero pointer gives null.
        /// </summary>
        public static string GetUrl(this TalsaNiaTask task)
        {
            IntPtr param;
            PaprikaWrapper.paprika_get_value(task.task, PaprikaValue.PAPRIKA_VALUE_UPLOAD_LINK_URL, out param);

            return Marshal.PtrToStringAnsi(param);
        }

        /// <summary>
        /// Here the out value itself is the expiry time in Unix seconds, not an address. For
        /// example, 86400 yields a UTC DateTime one day past the epoch.
        /// </summary>
        public static DateTime GetDate(this TalsaNiaTask task)
        {
            IntPtr param;
            PaprikaWrapper.paprika_get_value(task.task, PaprikaValue.PAPRIKA_VALUE_UPLOAD_EXPIRES_TIME, out param);

            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(param.ToInt32());
        }

        /// <summary>
        /// Unlike the URL, the transfer key is read as a UTF-16 string.
        /// </summary>
        public static string GetKey(this TalsaNiaTask task)
        {
            IntPtr param;
            PaprikaWrapper.paprika_get_value(task.task, PaprikaValue.PAPRIKA_VALUE_TRANSFER_KEY, out param);

            return Marshal.PtrToStringUni(param);
        }

        /// <summary>
        /// AddSeconds on the UTC epoch returns a UTC DateTime; for example, 3600 gives one hour
        /// past the epoch.
        /// </summary>
        public static DateTime FromUnixTime(this long unixTime)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return epoch.AddSeconds(unixTime);
        }

        /// <summary>
        /// date is subtracted from the UTC epoch without any kind conversion. Convert.ToInt64
        /// rounds the fractional seconds to the nearest whole number, with ties going to even, so
        /// 1.5 s gives 2 and 2.5 s also gives 2.
        /// </summary>
        public static long ToUnixTime(this DateTime date)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((date - epoch).TotalSeconds);
        }
    }
}

namespace Paprika
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every entry point except paprika_auth_create declares Cdecl. Strings follow each
    /// declaration's CharSet: file paths, keys and the destination folder go as UTF-16, while the
    /// API key, device credentials and app info go as ANSI.
    /// </summary>
    public class PaprikaWrapper
    {
        [DllImport("talsania.dll", EntryPoint = "paprika_set_apikey",
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void paprika_set_apikey(string key);

        [DllImport("talsania.dll", EntryPoint = "paprika_auth_create")]
        public static extern IntPtr paprika_auth_create();

        [DllImport("talsania.dll", EntryPoint = "paprika_auth_create_with_deviceid", 
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern IntPtr paprika_auth_create_with_deviceid(string id, string password);

        [DllImport("talsania.dll", EntryPoint = "paprika_auth_close",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr paprika_auth_close(IntPtr auth);

        [DllImport("talsania.dll", EntryPoint = "paprika_auth_get_device_id",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr paprika_auth_get_device_id(IntPtr auth);

        [DllImport("talsania.dll", EntryPoint = "paprika_auth_get_device_password",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr paprika_auth_get_device_password(IntPtr auth);

        [DllImport("talsania.dll", EntryPoint="paprika_option_create",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr paprika_option_create();

        [DllImport("talsania.dll", EntryPoint="paprika_option_close",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_option_close(IntPtr option);

        /// <summary>
        /// value is the address of the option's data, such as the string or int buffer allocated in
        /// TalsaNia.Init, not the data itself.
        /// </summary>
        [DllImport("talsania.dll", EntryPoint="paprika_option_set_value",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_option_set_value(IntPtr option, PaprikaOptionKey key, IntPtr value);

        [DllImport("talsania.dll", EntryPoint= "paprika_local_set_appinfo",
            CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_local_set_appinfo(string appName, string appVersion);

        /// <summary>
        /// files is marshalled as an array of UTF-16 string pointers, and fileNumber tells the
        /// native side how many entries to read.
        /// </summary>
        [DllImport("talsania.dll", EntryPoint = "paprika_create_upload",
            CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr paprika_create_upload(string[] files, uint fileNumber,
            PaprikaTransferMode transferMode);

        [DllImport("talsania.dll", EntryPoint = "paprika_create_upload_by_key",
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr paprika_create_upload_by_key(string[] files, uint fileNumber, string key,
            PaprikaTransferMode transferMode);

        [DllImport("talsania.dll", EntryPoint= "paprika_create_download",
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr paprika_create_download(string key, string destDirPath);

        [DllImport("talsania.dll", EntryPoint = "paprika_close",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_close(IntPtr task);

        [DllImport("talsania.dll", EntryPoint = "paprika_start",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_start(IntPtr task);

        [DllImport("talsania.dll", EntryPoint = "paprika_wait",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_wait(IntPtr task);

        [DllImport("talsania.dll", EntryPoint = "paprika_cancel",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_cancel(IntPtr task);

        /// <summary>
        /// With no MarshalAs attribute, the bool return is marshalled as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("talsania.dll", EntryPoint = "paprika_is_running",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern bool paprika_is_running(IntPtr task);

        [DllImport("talsania.dll", EntryPoint = "paprika_set_auth",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_set_auth(IntPtr task, IntPtr auth);

        [DllImport("talsania.dll", EntryPoint = "paprika_set_option",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_set_option(IntPtr task, IntPtr option);

        /// <summary>
        /// The delegate is converted to a function pointer for this call. TalsaNia keeps the
        /// delegate in a static field so it outlives the call.
        /// </summary>
        [DllImport("talsania.dll", EntryPoint = "paprika_set_listner",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void paprika_set_listner(IntPtr task, [MarshalAs(UnmanagedType.FunctionPtr)] PaprikaListener func, IntPtr userptr);

        /// <summary>
        /// param receives either an address, as for the URL and key, or the value itself, as for
        /// the expiry seconds. Which one depends on the requested PaprikaValue.
        /// </summary>
        [DllImport("talsania.dll", EntryPoint = "paprika_get_value",
            CallingConvention = CallingConvention.Cdecl)]
        public static extern bool paprika_get_value(IntPtr task, PaprikaValue value, out IntPtr param);

    }
}
