using RenleVia.Bean;
using System;

namespace RenleVia.ComSerialPort
{
    public class PacketUtils
    {
        // A command is the marker, the type and its fields; ComSerialPort.Send ends it with PACKET_END.
        private const String HEAD = ComSerialPort.HEAD_START + ComSerialPort.HEAD_END;

        public static String GetChanelCommand()
        {
            return HEAD + PacketConstants.SEND_PACKET_TYPE_GET_SET_CHANNEL;
        }
		
		public static String SetChanelCommand(int chanelNo)
        {
            return HEAD + PacketConstants.SEND_PACKET_TYPE_GET_SET_CHANNEL + chanelNo.ToString("X4");
        }

        //获得回复登录成功的报文
        public static String GetReplyLoginSuccessCommand(String studentNo)
        {
            return HEAD + PacketConstants.SEND_PACKET_TYPE_REPLY_LOGIN_SUCCESS + studentNo + PacketConstants.DATA_LOGIN;
        }
		
        //获得回复登录失败的报文
        public static String GetReplyLoginFailCommand(String studentNo)
        {
            return HEAD + PacketConstants.SEND_PACKET_TYPE_REPLY_LOGIN_FAIL + studentNo;
        }
		
        //获得回复登出成功的报文
        public static string GetReplyLogoutSuccessCommand(String studentNo)
        {
            return HEAD + PacketConstants.SEND_PACKET_TYPE_REPLY_LOGOUT_SUCCESS + studentNo + PacketConstants.DATA_LOGOUT;
        }
		
        /// <summary>
        /// Returns 0 for null and -1 when the HEAD_START+HEAD_END marker is absent or the channel is
        /// not hex. Otherwise it skips 2 characters after the marker and passes the next 4 to
        /// HexConvert.HexString2Int.
        /// For example, "ab0010…" after the marker passes "0010". Fewer than 6 characters after the
        /// marker makes Substring throw.
        /// </summary>
        public static int GetChanelNo(String chanel)
        {
            if (chanel == null)
            {
                return 0;
            }

            if (chanel.Contains(ComSerialPort.HEAD_START + ComSerialPort.HEAD_END))
            {
                // Index [1] is the text between the first marker and the next one, so only the
                // first occurrence is read.
                return HexConvert.HexString2Int(chanel.Split(new[] { ComSerialPort.HEAD_START + ComSerialPort.HEAD_END }, StringSplitOptions.None)[1].Substring(2, 4));
            }
            return -1;
        }

        public static String GetSetAnswerCommand(String studentNo, AnswerType answerType)
        {
            return HEAD + PacketConstants.SEND_PACKET_TYPE_SET_ANSWER_TYPE + studentNo + (int)answerType;
        }

        /// <summary>
        /// 判断是否是回复OK
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool IsReplyOk(string content)
        {
            // Exact, case-sensitive match. A null content gives false because Equals is called on
            // the constant.
            return PacketConstants.REPLY_OK.Equals(content);
        }


        /// <summary>
        /// 判断是否是回复NG
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool IsReplyError(string content)
        {
            return PacketConstants.REPLY_ERROR.Equals(content);
        }

        /// <summary>
        /// 判断是否是回复GET
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool IsReplyGetChannel(string content)
        {
            // Matches "CH:" anywhere in the text, not only at the start. Content must not be null,
            // or Contains throws.
            return content.Contains(PacketConstants.REPLY_GET_CHANNEL);
        }

        /// <summary>
        /// 格式化报文，移除多余报文
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string FormatPacketContent(string content)
        {
            // line ends, padding and NUL bytes the port hands on around a packet
            return content.Replace("\0", string.Empty).Trim();
        }

        /// <summary>
        /// 解析接收的报文: a reply (OK, ERR, CH:) or a device packet (type, channel, student number,
        /// data); null for any other text.
        /// </summary>
        public static ReceivePacket GetReceivePacket(string content)
        {
            ReceivePacket packet = new ReceivePacket(content);
            packet.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (IsReplyOk(content))
            {
                packet.ReceivePacketType = ReceivePacketType.ReplyOk;
            }
            else if (IsReplyError(content))
            {
                packet.ReceivePacketType = ReceivePacketType.ReplyErr;
            }
            else if (IsReplyGetChannel(content))
            {
                packet.ReceivePacketType = ReceivePacketType.ReplyGetChannel;
                packet.ChannelNo = GetChanelNo(content);
            }
            else if (content.StartsWith(HEAD) && content.Length >= HEAD.Length + 10)
            {
                packet.ChannelNo = GetChanelNo(content);
                packet.StudentNo = content.Substring(HEAD.Length + 6, 4);
                packet.Data = content.Substring(HEAD.Length + 10);
                switch (content.Substring(HEAD.Length, 2))
                {
                    case PacketConstants.RECEIVE_PACKET_TYPE_LOGIN:
                        packet.ReceivePacketType = PacketConstants.DATA_LOGOUT.Equals(packet.Data) ? ReceivePacketType.Logout : ReceivePacketType.Login;
                        break;
                    case PacketConstants.RECEIVE_PACKET_TYPE_ANSWER:
                        packet.ReceivePacketType = ReceivePacketType.Answer;
                        break;
                    case PacketConstants.RECEIVE_PACKET_TYPE_SET_POINT:
                        packet.ReceivePacketType = ReceivePacketType.SetPoint;
                        break;
                    case PacketConstants.RECEIVE_PACKET_TYPE_GRAB_ANSWER:
                        packet.ReceivePacketType = ReceivePacketType.GrabAnswer;
                        break;
                    default:
                        return null;
                }
            }
            else
            {
                return null;
            }
            // a channel that is not hex: dropped like unknown text
            return packet.ChannelNo < 0 ? null : packet;
        }
    }
}
