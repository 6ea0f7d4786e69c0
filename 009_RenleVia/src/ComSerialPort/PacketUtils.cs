using RenleVia.Bean;
using System;

namespace RenleVia.ComSerialPort
{
    public class PacketUtils
    {
        public static String GetChanelCommand()
        {
            return null;
        }
		
		public static String SetChanelCommand(int chanelNo)
        {
            return null;
        }

        //获得回复登录成功的报文
        public static String GetReplyLoginSuccessCommand(String studentNo)
        {
            return null;
        }
		
        //获得回复登录失败的报文
        public static String GetReplyLoginFailCommand(String studentNo)
        {
            return null;
        }
		
        //获得回复登出成功的报文
        public static string GetReplyLogoutSuccessCommand(String studentNo)
        {
            return null;
        }
		
        /// <summary>
        /// Returns 0 for null and -1 when the HEAD_START+HEAD_END marker is absent. Otherwise it
        /// skips 2 characters after the marker and passes the next 4 to HexConvert.HexString2Int.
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
            return null;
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
            return null;
        }
    }
}
