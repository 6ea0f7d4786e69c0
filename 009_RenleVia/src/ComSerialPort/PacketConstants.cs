using System;

namespace RenleVia.ComSerialPort
{
    /// <summary>
    /// Message codes for both directions. Receive and send types reuse "01"–"04", so a code only
    /// means something together with its direction. Login success and logout success are both "01"
    /// on send, so the type code alone does not tell them apart.
    /// </summary>
    public class PacketConstants
    {
        // 回复成功消息
        public const String REPLY_OK = "OK";

        // 回复失败消息
        public const string REPLY_ERROR = "ERR";

        // 回复获取通道
        public const String REPLY_GET_CHANNEL = "CH:";

        // 接收报文类型 登录
        public const String RECEIVE_PACKET_TYPE_LOGIN = "01";

        // 接收报文类型 回答
        public const String RECEIVE_PACKET_TYPE_ANSWER = "02";

        // 接收报文类型 定位
        public const String RECEIVE_PACKET_TYPE_SET_POINT = "03";

        // 接收报文类型 抢答
        public const String RECEIVE_PACKET_TYPE_GRAB_ANSWER = "04";

        // 发送报文类型 回复登录成功
        public const String SEND_PACKET_TYPE_REPLY_LOGIN_SUCCESS = "01";

        // 发送报文类型 回复登录失败
        public const String SEND_PACKET_TYPE_REPLY_LOGIN_FAIL = "06";

        // 发送报文类型 回复登出成功
        public const String SEND_PACKET_TYPE_REPLY_LOGOUT_SUCCESS = "01";

        // 发送报文类型 设置答题方式
        public const String SEND_PACKET_TYPE_SET_ANSWER_TYPE = "02";

        // 发送报文类型 设置定位方式
        public const String SEND_PACKET_TYPE_SET_POINT_TYPE = "03";

        //发送报文类型 回复设置通道
        public const String SEND_PACKET_TYPE_GET_SET_CHANNEL = "04";

        // 数据 登录
        public const String DATA_LOGIN = "1";

        // 数据 登出
        public const String DATA_LOGOUT = "0";
    }
}
