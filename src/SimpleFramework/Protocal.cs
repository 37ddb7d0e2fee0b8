/*
 * Integer codes for socket connection events: connect, exception and disconnect.
 */
using System;

namespace SimpleFramework {
    /// <summary>
    /// 通讯协议字节约定
    /// Socket消息包类
    /// </summary>
    public class Protocal
    {
        public const int Connect = 101;           
        public const int Exception = 102;     
        public const int Disconnect = 103;     
    }
}
