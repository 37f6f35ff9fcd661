/*
 * Declares P/Invoke bindings to a native SMS library that works a modem over a serial port:
 * opening and closing the port, initializing the modem, sending, receiving, decoding and deleting
 * messages, and reading the library version. Message data travels in strEncode_Msg, whose
 * fixed-size byte arrays sit inline so its layout matches the native structure. The class holds no
 * state of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace SMS_NET
{
    public class SMS
    {
        public struct strEncode_Msg
        {
            /// <summary>
            /// ByValArray with SizeConst embeds 30 bytes directly in the struct rather than a
            /// pointer, so the fields that follow keep fixed offsets.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] bPhone_number;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] bTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] bMsg;
            public byte bMode;
        } ;

        [DllImport("SMS.dll", EntryPoint = "?SMS_Open_Com@@YAHEKDDD@Z", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SMS_Open_Com(byte m_ComPort, UInt32 m_Baudrate, byte m_DataBit, byte m_Parity, byte m_StopBit);
        [DllImport("SMS.dll", EntryPoint = "?SMS_Close_Com@@YAHE@Z", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SMS_Close_Com(byte m_ComPort);
        [DllImport("SMS.dll", EntryPoint = "?SMS_Init_Modem@@YAHXZ", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SMS_Init_Modem();
        [DllImport("SMS.dll", EntryPoint = "?SMS_Send_Msg@@YAHPAUstrEncode_Msg@@@Z", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SMS_Send_Msg(ref strEncode_Msg strMsg);
        [DllImport("SMS.dll", EntryPoint = "?SMS_Recv_Msg@@YAHXZ", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SMS_Recv_Msg();
        /// <summary>
        /// The struct is passed by ref, so it is marshaled as a pointer and copied back after the
        /// call. That is how the decoded fields for the given index reach the caller.
        /// </summary>
        [DllImport("SMS.dll", EntryPoint = "?SMS_Decode_Msg@@YAHHPAUstrEncode_Msg@@@Z", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SMS_Decode_Msg(Int32 index, ref strEncode_Msg strMsg);
        [DllImport("SMS.dll", EntryPoint = "?SMS_Delete_Msg@@YAHH@Z", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SMS_Delete_Msg(Int32 index);
        [DllImport("SMS.dll", EntryPoint = "?SMS_GetLibVersion@@YAIXZ", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 SMS_GetLibVersion();
    }
}
