/*
 * Builds, checks and decodes frames for the BTAP serial protocol. A frame holds head bytes,
 * reserved bytes, a command type, a two-byte little-endian content length, the content and a
 * two-byte checksum. Most command builders start from a fixed byte template, write their variable
 * content into the slots from CONTENT_BEGIN_INDEX, and let GetCommandWithCheckSum fill the last
 * two bytes. On receive, FindPacket scans a buffer for a head pair, sizes the frame with
 * GetContentLength, and uses IsValidWacomData to check the head, length and the same checksum the
 * builders write. The remaining helpers format bytes as hex and convert MAC addresses and pen
 * coordinates.
 */
using BlackBoardControl;
using RenleVia.Bean;
using System;
using System.Linq;
using System.Text;

namespace RenleVia.Wacom.PendoBtap
{
    public class PendoBtapPacketUtils
    {
        #region The BTAP commands

        /// <summary>
        /// 测试指令
        /// </summary>
        /// <returns></returns>
        public static byte[] GetTestCommand()
        {
            byte[] command = new byte[]
            {
                (byte) 0xfd,// HEAD_1
                (byte) 0xff,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// COMMAND_TYPE_1
                (byte) 0x09,// COMMAND_TYPE_2
                (byte) 0x00,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0xff,// CONTENT
                (byte) 0x00,// CHECKSUM_1
                (byte) 0x00, // CHECKSUM_2
            };
            return command;
        }

        /// <summary>
        /// 获取软件版本
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBtapSoftwareVersionCommand()
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x06,// COMMAND_TYPE
                (byte) 0x00,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0xff, 
                (byte) 0x00,
            };
            return command;
        }

        /// <summary>
        /// 删除本机所有作者权限
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBtapDeleteAllAuthorMacAddrCommand()
        {
            // The declared content length is 6, so the frame is the 12-byte header, six content
            // bytes and the checksum, 20 bytes in all.
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x01,// COMMAND_TYPE
                (byte) 0x06,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00,
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            // Six 0xff content bytes (every MAC) are written over the template, ahead of the checksum.
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX] = (byte)0xff;
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX + 1] = (byte)0xff;
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX + 2] = (byte)0xff;
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX + 3] = (byte)0xff;
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX + 4] = (byte)0xff;
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX + 5] = (byte)0xff;
            // The checksum must be written last, after all content bytes, because it sums every
            // byte before the final two.
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 删除本机作者权限
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public static byte[] GetBtapDeleteAuthorMacAddrCommand(byte[] macAddress)
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x01,// COMMAND_TYPE
                (byte) 0x07,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0x01,
                (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00,
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            command[BtapPacketConstants.CONTENT_BEGIN_INDEX] = (byte)0;
            // Copies macAddress[0..5] into the six slots after the leading content byte.
            // macAddress needs at least six bytes, or the indexer throws IndexOutOfRangeException.
            for (int macAddressByteIndex = 0; macAddressByteIndex < 6; macAddressByteIndex++)
            {
                command[BtapPacketConstants.CONTENT_BEGIN_INDEX + 1 + macAddressByteIndex] = macAddress[macAddressByteIndex];
            }
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 增加本机作者权限
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public static byte[] GetBtapUpdataAuthorMacAddrCommand(byte[] macAddress, AuthorMacMode mode)
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x01,// COMMAND_TYPE
                (byte) 0x07,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0x00,
                (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00, (byte) 0x00,
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            // The first content byte carries the AuthorMacMode value cast to a byte, followed by
            // the six MAC bytes, which matches the declared content length of 7.
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX] = (byte)mode;
            for (int macAddressByteIndex = 0; macAddressByteIndex < 6; macAddressByteIndex++)
            {
                command[BtapPacketConstants.CONTENT_BEGIN_INDEX + 1 + macAddressByteIndex] = macAddress[macAddressByteIndex];
            }
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 获取本机所有A4状态
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBtapGetAllA4StateCommand()
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x02,// COMMAND_TYPE
                (byte) 0x01,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0x00,
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            // The single declared content byte is set to 0xff before the checksum is summed.
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX] = (byte)0xff;
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 获取MAC地址的A4状态
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public static byte[] GetBtapGetA4StateCommand(byte[] macAddress)
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x02,// COMMAND_TYPE
                (byte) 0x01,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0x00,
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            // Only macAddress[0] goes into the one content byte the frame declares, so the array
            // needs just one byte.
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX] = macAddress[0];
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 数据传输请求
        /// </summary>
        /// <param name="deviceMacData"></param>
        /// <param name="moudleMacData"></param>
        /// <returns></returns>
        public static byte[] GetBtapRequestSendDataCommand(byte[] deviceMacData, byte[] moudleMacData, bool success)
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x09,// COMMAND_TYPE
                (byte) 0x0d,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                // Device address
                (byte) 0xff, (byte) 0xff, (byte) 0xff, (byte) 0xff, (byte) 0xff, (byte) 0xff,
                // Moudle address
                (byte) 0xff, (byte) 0xff, (byte) 0xff, (byte) 0xff, (byte) 0xff, (byte) 0xff,

                (byte) 0x00,// Result
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            // The 13 content bytes are six device MAC bytes, six module MAC bytes and one result
            // byte. Both arrays must hold at least six bytes.
            for (int macAddressByteIndex = 0; macAddressByteIndex < 6; macAddressByteIndex++)
            {
                command[BtapPacketConstants.CONTENT_BEGIN_INDEX + macAddressByteIndex] = deviceMacData[macAddressByteIndex];
            }

            for (int macAddressByteIndex = 0; macAddressByteIndex < 6; macAddressByteIndex++)
            {
                command[BtapPacketConstants.CONTENT_BEGIN_INDEX + macAddressByteIndex + 6] = moudleMacData[macAddressByteIndex];
            }
            // Length - 3 is the result byte just before the two checksum bytes; success writes
            // 0x00 and failure writes 0x01.
            command[command.Length - 3] = (byte)(success ? 0x00 : 0x01);
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 开启传输
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBtapStartRoutingCommand()
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x0d,// COMMAND_TYPE
                (byte) 0x01,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0x00,// Enable
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            // Start and stop use the same template and command type and differ only in this one
            // content byte: 0x01 here and 0x00 in GetBtapStopRoutingCommand.
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX] = (byte)0x01;
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 停止传输
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBtapStopRoutingCommand()
        {
            byte[] command = new byte[]
            {
		        (byte) 0xfd,// HEAD_1
                (byte) 0xef,// HEAD_2
                (byte) 0xff,// RES_1
                (byte) 0xff,// RES_2
                (byte) 0xff,// RES_3
                (byte) 0x00,// RES_4
                (byte) 0x00,// RES_5
                (byte) 0x00,// RES_6
                (byte) 0x00,// BLE_DIRECTION
                (byte) 0x0d,// COMMAND_TYPE
                (byte) 0x01,// CONTENT_LENGTH_1
                (byte) 0x00,// CONTENT_LENGTH_2
                (byte) 0x00,// Enable
                (byte) 0x00, (byte) 0x00,// CHECKSUM
            };

            // Only this byte differs from the start frame, so the 16-bit sum comes out one less
            // than the start frame's.
            command[BtapPacketConstants.CONTENT_BEGIN_INDEX] = (byte)0x00;
            GetCommandWithCheckSum(command);
            return command;
        }

        /// <summary>
        /// 获得数据包内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static String FormatPacketContent(byte[] content)
        {
            // A null array gives an empty string. Otherwise each byte becomes two uppercase hex
            // digits followed by two spaces, so {0x0A, 0xFF} yields "0A  FF  " with trailing
            // spaces.
            StringBuilder sb = new StringBuilder();
            if (content != null)
            {
                for (int i = 0; i < content.Length; i++)
                {
                    sb.Append(content[i].ToString("X2"));
                    sb.Append("  ");
                }
            }
            return sb.ToString();
        }

        public static bool IsTestSuccess(byte[] data)
        {
            // Returns true only for exactly seven bytes in this fixed pattern and false for any
            // other length or byte. A null array throws NullReferenceException on Length.
            if (data.Length == 7 &&
                data[0] == 0x00 &&
                data[1] == 0xff &&
                data[2] == 0xff &&
                data[3] == 0x00 &&
                data[4] == 0x00 &&
                data[5] == 0xff &&
                data[6] == 0xff)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 湿手 ACK
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static bool IsValidWacomData(byte[] command)
        {
            // Arrays of 14 bytes or fewer are rejected up front. Longer arrays are checked as one
            // frame filling the whole array, so extra trailing bytes fail the length test.
            if (command.Length > 14)
            {
                return IsValidWacomData(command, 0, command.Length);
            }
            return false;
        }

        public static bool IsValidWacomData(byte[] command, int index, int len)
        {
            // A whole frame of len bytes at index: both head bytes, the content length that the
            // frame declares, and the checksum over everything before the last two bytes.
            if (len < BtapPacketConstants.CONTENT_BEGIN_INDEX + 2 || index + len > command.Length) return false;
            if (command[index] != BtapPacketConstants.HEAD_1 || command[index + 1] != BtapPacketConstants.HEAD_2) return false;
            // The declared length must match len exactly; for example, a content length of 13
            // means len must equal CONTENT_BEGIN_INDEX + 15.
            if (GetContentLength(command, index) + BtapPacketConstants.CONTENT_BEGIN_INDEX + 2 != len) return false;
            int checkSum = 0;
            // Summing in an int and comparing only the low 16 bits matches GetCommandWithCheckSum,
            // so a frame built there passes here.
            for (int i = index; i < index + len - 2; i++)
            {
                checkSum += command[i];
            }
            // The low byte comes first, then the high byte, so a sum of 1272 (0x04F8) must be
            // stored as F8 then 04.
            return command[index + len - 2] == (byte)(checkSum & 255) && command[index + len - 1] == (byte)((checkSum >> 8) & 255);
        }

        /// <summary>
        /// 内容长度(低字节在前)
        /// </summary>
        public static int GetContentLength(byte[] data, int index)
        {
            // Shift binds tighter than |, so the second byte is the high byte. Length bytes 0x0d
            // 0x00 give 13, and 0x01 0x02 give 513.
            return data[index + BtapPacketConstants.CONTENT_LENGTH_INDEX] | data[index + BtapPacketConstants.CONTENT_LENGTH_INDEX + 1] << 8;
        }

        /// <summary>
        /// 查找下一个完整的数据包: 返回包头位置, len返回包长; 数据不完整时返回-1, len为0
        /// (包头之前及校验不过的字节由调用者丢弃)
        /// </summary>
        public static int FindPacket(byte[] data, int index, int count, out int len)
        {
            // len stays 0 on every -1 return, so callers can use it only after a non-negative
            // result.
            len = 0;
            // The loop stops one byte short of the end, so data[i + 1] is always inside the
            // counted range.
            for (int i = index; i < index + count - 1; i++)
            {
                if (data[i] != BtapPacketConstants.HEAD_1 || data[i + 1] != BtapPacketConstants.HEAD_2)
                    continue;
                // A head this close to the end cannot yet show its whole header, so the scan stops
                // and reports incomplete instead of searching further.
                if (index + count - i < BtapPacketConstants.CONTENT_BEGIN_INDEX)
                    return -1;
                int packetLen = GetContentLength(data, i) + BtapPacketConstants.CONTENT_BEGIN_INDEX + 2;
                // A head whose declared frame runs past the counted bytes also stops the scan,
                // since more data must arrive before it can be judged. For example, a content
                // length of 13 needs CONTENT_BEGIN_INDEX + 15 bytes from i.
                if (index + count - i < packetLen)
                    return -1;
                // A complete frame with a bad head, length or checksum is skipped and scanning
                // resumes at the next byte, so a stray head pair inside data does not end the
                // search.
                if (IsValidWacomData(data, i, packetLen))
                {
                    len = packetLen;
                    return i;
                }
            }
            // Reaching here means no head pair was found or every complete candidate failed
            // validation.
            return -1;
        }

        #endregion

        /// <summary>
        /// Adds every byte except the last two as ints and stores the low 16 bits, little-endian,
        /// in those two bytes. The array is changed in place, so the builders return the same array
        /// they passed in.
        /// </summary>
        private static void GetCommandWithCheckSum(byte[] command)
        {
            int checkSum = 0;
            for (int commandIndex = 0; commandIndex < (command.Length - 2);
                commandIndex++)
            {
                checkSum += command[commandIndex];
            }
            // For example, if the bytes before the checksum sum to 2600 (0x0A28), the last two
            // bytes become 28 and 0A.
            command[command.Length - 2] = (byte)(checkSum & 255);
            command[command.Length - 1] = (byte)((checkSum >> 8) & 255);
        }

        public static PressurePoint GetPointData(byte[] data, int index)
        {
            // Each coordinate is a 24-bit little-endian value from three bytes, so bytes 10 27 00
            // give x = 10000. The caller must supply six bytes starting at index.
            int x = data[index] | data[index + 1] << 8 | data[index + 2] << 16;
            // An x of 0 or 65535 returns null instead of a point, and y is not checked.
            if (x == 0 || x == 65535)
            {
                return null;
            }
            int y = data[index + 3] | data[index + 4] << 8 | data[index + 5] << 16;
            return new PressurePoint(x, y);
        }

        /// <summary>
        /// MAC地址字符串转化为mac地址数据
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        public static byte[] GetMacAddrData(string macAddr)
        {
            byte[] returnBytes = new byte[6];
            // The string must split on ':' into at least six hex parts. A non-hex part makes
            // Convert.ToByte throw FormatException, and too few parts throw
            // IndexOutOfRangeException.
            string[] strAddress = macAddr.Split(':');
            for (int i = 0; i < 6; i++)
            {
                // Part i is stored at 5 - i, so the array holds the address in reverse: the first
                // text part ends up in byte 5 and the sixth in byte 0.
                returnBytes[5 - i] = GetByte(strAddress[i]);
            }
            return returnBytes;
        }

        /// <summary>
        /// Parses one hex pair with base 16, so "0A" becomes 10.
        /// </summary>
        private static Func<string, byte> GetByte = (s => Convert.ToByte(s, 16));

        public static string GetMacAddrString(byte[] macAddr)
        {
            // Gives "0A:FF" for {0x0A, 0xFF}. Bytes keep their stored order, so this does not undo
            // the reversal done by GetMacAddrData.
            string result = string.Empty;
            for (int i = 0; i < macAddr.Length; i++)
            {
                result += macAddr[i].ToString("X2");
                result += ":";
            }
            // Substring drops the final colon. With an empty array there is nothing to drop and
            // Substring(0, -1) throws ArgumentOutOfRangeException, so at least one byte is
            // required.
            return result.Substring(0, result.Length - 1);
        }

        public static string GetMacAddrString(byte[] macAddr, int index, int len)
        {
            string result = string.Empty;
            // Formats len bytes from index in the same way, so len must be at least 1 and index +
            // len must stay inside the array.
            for (int i = index; i < index + len; i++)
            {
                result += macAddr[i].ToString("X2");
                result += ":";
            }
            return result.Substring(0, result.Length - 1);
        }
    }
}
