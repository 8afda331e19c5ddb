using System;
using System.Runtime.InteropServices;

namespace NAudio.Utils
{
    /// <summary>
    /// Some helper methods for working with Marshalling
    /// </summary>
    internal static class MarshalHelpers
    {
        /// <summary>
        /// 安全的获取SizeOf
        /// </summary>
        public static int SizeOf<T>()
        {
            // Takes the type from T. The size is the marshalled size, not the managed one.
            return Marshal.SizeOf(typeof(T));
        }

		/// <summary>
		/// 安全的获取OffsetOf
		/// </summary>
		public static IntPtr OffsetOf<T>(string fieldName)
		{
			// fieldName must name a field of T, otherwise Marshal throws.
			return Marshal.OffsetOf(typeof(T), fieldName);
		}

		/// <summary>
		/// 安全的PtrToStructure
		/// </summary>
		/// <param name="pointer">指针</param>
		public static T PtrToStructure<T>(IntPtr pointer)
		{
			// pointer must address memory laid out as T.
			return (T)Marshal.PtrToStructure(pointer, typeof(T));
		}
    }
}
