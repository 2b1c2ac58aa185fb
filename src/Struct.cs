/*
 * Converts structs to and from their marshalled byte layout through a temporary unmanaged buffer
 * that is freed on every path. Failures are passed to Logs.WriteLog rather than thrown, leaving a
 * zero-filled array or a default struct.
 */
using System;
using System.Runtime.InteropServices;

namespace NG
{
    public static class Struct
    {
        #region 结构体
        /// <summary>
        /// 对象转数组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] Object2Array<T>(this T obj) where T : struct
        {
            // The size follows the marshalled layout, which can differ from the managed one.
            var size = Marshal.SizeOf<T>(obj);
            var bytes = new byte[size];
            var buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr<T>(obj, buffer, false);
                Marshal.Copy(buffer, bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                // The array is returned anyway at full size, all zero if marshalling failed.
                Logs.WriteLog("Object2Array", ex);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        ///<summary>
        ///byte数组到结构
        ///</summary>
        public static T Array2Object<T>(this byte[] bytes, int offset = 0) where T: struct
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Exactly size bytes are read starting at offset; if fewer remain, Copy throws and
                // the call falls through to a default T.
                Marshal.Copy(bytes, offset, buffer, size);//将bytes全部复制到buffer中
                return Marshal.PtrToStructure<T>(buffer);//将buffer转换成T对象
            }
            catch(Exception ex)
            {
                Logs.WriteLog("Array2Object", ex);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return Activator.CreateInstance<T>();
        }
        #endregion
    }
}
