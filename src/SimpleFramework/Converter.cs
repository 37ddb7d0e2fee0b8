/*
 * Converts numeric values between host byte order and a fixed big- or little-endian order. Each
 * GetBigEndian or GetLittleEndian overload checks BitConverter.IsLittleEndian and either returns
 * the value unchanged or passes it to the matching private swapByteOrder overload. The same call
 * therefore both encodes and decodes. Integer swaps use shifts and masks, while float and double
 * swaps reverse the bytes produced by BitConverter.
 */
using System;
namespace SimpleFramework
{
    public class Converter
    {
        /// <summary>  
        /// 转换BigEndian编码的Int值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static int GetBigEndian(int value)
        {
            // Example: on a little-endian host 0x11223344 comes back as 0x44332211, and on a
            // big-endian host it is returned as is.
            return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
        }

        /// <summary>  
        /// 转换BigEndian编码的uShort值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static ushort GetBigEndian(ushort value)
        {
            return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
        }

        /// <summary>  
        /// 转换BigEndian编码的uInt值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static uint GetBigEndian(uint value)
        {
            return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
        }

        /// <summary>  
        /// 转换BigEndian编码的Long值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static long GetBigEndian(long value)
        {
            return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
        }

        /// <summary>  
        /// 转换BigEndian编码的Double值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static double GetBigEndian(double value)
        {
            return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
        }

        /// <summary>
        /// Only GetBigEndian has a float overload. A float passed to GetLittleEndian converts
        /// implicitly to double, so it binds to the double overload and returns a double.
        /// </summary>
        public static float GetBigEndian(float value)
        {
            return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
        }


        /// <summary>  
        /// 转换LittleEndian编码的Int值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static int GetLittleEndian(int value)
        {
            return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
        }

        /// <summary>  
        /// 转换LittleEndian编码的uInt值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static uint GetLittleEndian(uint value)
        {
            return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
        }

        /// <summary>  
        /// 转换LittleEndian编码的uShort值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static ushort GetLittleEndian(ushort value)
        {
            return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
        }

        /// <summary>  
        /// 转换LittleEndian编码的Double值  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static double GetLittleEndian(double value)
        {
            return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
        }



        private static int swapByteOrder(int value)
        {
            // Each mask keeps the one byte that lands in its mirrored position. The masks also
            // drop sign bits that the right shifts bring in for negative input: 0x80000000 >> 24
            // gives 0xFFFFFF80, which the first mask cuts to 0x80.
            return (int)(((0x000000ff) & (value >> 24)) | ((0x0000ff00) & (value >> 8)) | ((0x00ff0000) & (value << 8)) | ((0xff000000) & ((uint)value << 24)));
        }

        private static long swapByteOrder(long value)
        {
            // Shifting an ulong fills with zeros rather than sign bits. The cast back at the end
            // restores the signed bit pattern unchanged.
            ulong data = (ulong)value;
            ulong v = ((0x00000000000000ff) & (data >> 56)) | ((0x000000000000ff00) & (data >> 40)) |
                        ((0x0000000000ff0000) & (data >> 24)) | ((0x00000000ff000000) & (data >> 8)) |
                        ((0x000000ff00000000) & (data << 8)) | ((0x0000ff0000000000) & (data << 24)) |
                        ((0x00ff000000000000) & (data << 40)) | ((0xff00000000000000) & (data << 56));
            return (long)v;
        }

        private static uint swapByteOrder(uint value)
        {
            return ((0x000000ff) & (value >> 24)) | ((0x0000ff00) & (value >> 8)) | ((0x00ff0000) & (value << 8)) | ((0xff000000) & (value << 24));
        }

        private static ushort swapByteOrder(ushort value)
        {
            // Example: 0x1234 becomes 0x0012 | 0x3400 = 0x3412.
            return (ushort)(((0x00ff) & (value >> 8)) | ((0xff00) & (value << 8)));
        }

        private static double swapByteOrder(double value)
        {
            var data = BitConverter.GetBytes(value);
            Array.Reverse(data, 0, data.Length);
            return BitConverter.ToDouble(data, 0);
        }

        private static float swapByteOrder(float value)
        {
            var data = BitConverter.GetBytes(value);
            Array.Reverse(data, 0, data.Length);
            return BitConverter.ToSingle(data, 0);
        }
    }
}
