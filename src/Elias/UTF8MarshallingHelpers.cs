using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Elias
{
    /// <summary>
    /// Moves strings to and from the native library as NUL-terminated UTF-8 in unmanaged memory.
    /// </summary>
    public static class UTF8MarshallingHelpers
    {
        /// <summary>
        /// Copies a string into unmanaged memory as NUL-terminated UTF-8.
        /// </summary>
        /// <returns>Returns the copy, to be released with FreeStringPointer.</returns>
        public static IntPtr ConvertToNativeUTF8(string managedString)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(managedString);
            IntPtr nativeString = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, nativeString, bytes.Length);
            Marshal.WriteByte(nativeString, bytes.Length, 0);
            return nativeString;
        }

        /// <summary>
        /// Allocates an unmanaged buffer of count bytes for the native library to write into.
        /// </summary>
        /// <returns>Returns the buffer, to be released with FreeStringPointer.</returns>
        public static IntPtr CreateOutputStringPointer(int count)
        {
            return Marshal.AllocHGlobal(count);
        }

        /// <summary>
        /// Reads a NUL-terminated UTF-8 string from unmanaged memory.
        /// </summary>
        public static string ConvertFromNativeUTF8(IntPtr nativeString)
        {
            int length = 0;
            while (Marshal.ReadByte(nativeString, length) != 0)
            {
                length++;
            }

            byte[] bytes = new byte[length];
            Marshal.Copy(nativeString, bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Releases what ConvertToNativeUTF8 or CreateOutputStringPointer allocated.
        /// </summary>
        public static void FreeStringPointer(IntPtr pointer)
        {
            Marshal.FreeHGlobal(pointer);
        }
    }
}
