/*
 * Static helpers that build the byte commands sent to the pen's BLE module and parse the byte
 * replies it returns; the class keeps no state. Each command method allocates a new array on every
 * call. Every command built here starts with 0x99, followed by a byte that differs between command
 * groups. The parsers check for an exact reply length, return null or false when it does not
 * match, and read their payload from offset 3 onward. The two firmware checks also compare version
 * text, look up an upgrade file on disk and may show a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Entity.Bean;
using RenleVia.Utils;

namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// 蓝牙包工具类
    /// </summary>
    public class PendoBlePacketUtils
    { 
        #region 开盖关盖命令
        /// <summary>
        /// 获取测试命令
        /// </summary>
        /// <returns></returns>
        public static byte[] GetTestCommand()
        {
            // A new array is made on each call, so a caller may change the returned bytes without
            // affecting later calls.
            byte[] content = new byte[] { 0x99, 0x66 };
            return content;
        }
        #endregion

        #region OTA升级命令

        /// <summary>
        /// 获取传统笔BLE固件版本号
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBleFirmwareVersionCommand()
        {
            byte[] content = new byte[] { 0x99, 0x30, 0x01 };
            return content;
        }

        /// <summary>
        /// 获取数字笔记本BLE固件版本的命令
        /// </summary>
        /// <returns></returns>
        public static byte[] GetDigitNotebBleFirmwareVersionCommand()
        {
            // Same three leading bytes as GetBleFirmwareVersionCommand with a fourth byte 0x01
            // added; the MCU variant below differs only in that byte being 0x00.
            byte[] content = new byte[] { 0x99, 0x30, 0x01, 0x01 };
            return content;
        }

        /// <summary>
        /// 获取数字笔记本MCU固件版本的命令
        /// </summary>
        /// <returns></returns>
        public static byte[] GetDigitNotebMcuFirmwareVersionCommand()
        {
            byte[] content = new byte[] { 0x99, 0x30, 0x01, 0x00 };
            return content;
        }

        /// <summary>
        /// 根据蓝牙固件的版本判断是笔还是笔记本
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static PenDeviceType GetPenDeviceTypeByBleFiremwareVersion(byte[] data)
        {
            // A null reply or one shorter than 7 bytes falls through to OffLineDigitalNotebook at
            // the end, just as a version below the minimum does.
            if (data != null && data.Length >= 7)
            {
                // Both versions are ASCII text ("1.05"), so Version2Long compares them alike.
                string minVersion = StringUtils.Ascii2String(PendoPenConstants.BleFirmwareVersionMin, 0, PendoPenConstants.BleFirmwareVersionMin.Length);

                // Bytes 3 to 6 of the reply hold the four version characters, and Trim drops
                // padding spaces before conversion.
                string curVersion = StringUtils.Ascii2String(data, 3, 4).Trim();
                double minVersionCode = Utils.StringUtils.Version2Long(minVersion);
                double curVersionCode = Utils.StringUtils.Version2Long(curVersion);
                // An equal version counts as new enough: if both codes match, the result is
                // BufferDigitalNotebook.
                if (curVersionCode >= minVersionCode)
                {
                    return PenDeviceType.BufferDigitalNotebook;
                }
                else
                {
                    return PenDeviceType.OffLineDigitalNotebook;
                }
            }

            return PenDeviceType.OffLineDigitalNotebook;
        }

        /// <summary>
        /// 当前版本固件是否需要升级
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsNeedUpgradeBleFirmware(byte[] data)
        {
            // Any reply other than exactly 8 bytes shows an error box and reports no upgrade; the
            // call blocks until the dialog is closed.
            if (data == null || data.Length != 8)
            {
                MessageBox.Show("固件不正确！");
                return false;
            }

            // Unlike in GetPenDeviceTypeByBleFiremwareVersion, the version text is not trimmed
            // here, so any spaces stay in the file name.
            string curVersion = StringUtils.Ascii2String(data, 3, 4);
            // The file name is first tried as a relative path: prefix, then version text, then
            // extension.
            string upgradeFilePath = PendoPenConstants.UpgradeFilePrefix + curVersion + PendoPenConstants.UpgradeFileExtension;
            int num = 0;
            // While that file is missing, the path is set to the same name under the app config
            // directory and checked again, for at most five passes.
            while ((!FileUtils.IsFileExist(upgradeFilePath)) && num < 5)
            {
                upgradeFilePath = ConfigUtils.SysAppConfigDir + "\\" + PendoPenConstants.UpgradeFilePrefix + curVersion + PendoPenConstants.UpgradeFileExtension;
                num++;
            }

            // True is returned exactly when a file named for the current version was found; no
            // version comparison takes place here.
            if (!FileUtils.IsFileExist(upgradeFilePath))
            {
                MessageBox.Show("获取最新固件数据失败，无法完成当前操作！");
                return false;
            }
            return true;

        }
        #endregion

        #region BLE蓝牙操作命令
        /// <summary>
        /// 设置BLE广播名字的命令
        /// </summary>
        /// <param name="bleName"></param>
        /// <returns></returns>
        public static byte[] SetBleNameCommand(byte[] bleName)
        {
            // The array has 18 bytes: three header bytes, then up to 15 name bytes. Unused tail
            // bytes stay 0, and a longer name throws IndexOutOfRangeException.
            byte[] content = new byte[18];
            content[0] = 0x99;
            content[1] = 0x24;
            content[2] = 0x0d;
            for (int i = 0; i < bleName.Length; i++)
            {
                content[3 + i] = bleName[i];
            }
            return content;
        }


        /// <summary>
        /// 设置屏幕个数的命令
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static byte[] SetMonitorNumberCommand(int n)
        {
            // In the default unchecked context the cast keeps only the low 8 bits, so 258 becomes
            // 2.
            byte[] content = new byte[] { 0x99, 0x27, (byte)n };
            return content;
        }

        /// <summary>
        /// 搜索和连接蓝牙
        /// </summary>
        /// <returns></returns>
        public static byte[] GetSearchAndConnectBleCommand()
        {
            // Gives the same three bytes as GetSearchBleCommand below.
            byte[] content = new byte[] { 0x99, 0x22, 01 };
            return content;
        }

        /// <summary>
        /// 搜索蓝牙
        /// </summary>
        /// <returns></returns>
        public static byte[] GetSearchBleCommand()
        {
            byte[] content = new byte[] { 0x99, 0x22, 01 };
            return content;
        }

        /// <summary>
        /// 获取蓝牙连接状态
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBleConnectStatusCommand()
        {
            byte[] content = new byte[] { 0x99, 0x25 };
            return content;
        }

        /// <summary>
        /// 连接蓝牙命令
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public static byte[] GetConnectBleCommand(byte[] macAddress)
        {
            // Anything but a six-byte address yields null, so callers must check the result before
            // sending it.
            if (macAddress == null || macAddress.Length != 6)
            {
                return null;
            }

            // The array has nine bytes: two header bytes, the address at offsets 2 to 7, and a
            // final byte left at 0.
            byte[] content = new byte[9];
            content[0] = 0x99;
            content[1] = 0x21;
            for (int i = 0; i < 6; i++)
            {
                content[2 + i] = macAddress[i];
            }
            return content;
        }

        /// <summary>
        /// 断开蓝牙连接
        /// </summary>
        /// <returns></returns>
        public static byte[] GetDisconnectBleCommand()
        {
            byte[] content = new byte[] { 0x99, 0x20 };
            return content;
        }

        /// <summary>
        /// 重置蓝牙设备的命令
        /// </summary>
        /// <returns></returns>
        public static byte[] GetResetCommand()
        {
            byte[] content = new byte[] { 0x99, 0x33 };
            return content;
        }
        #endregion

        #region 数字笔记本笔迹记录命令
        /// <summary>
        /// 获取蓝牙实时模式命令
        /// </summary>
        /// <returns></returns>
        public static byte[] GetRealTimeModeCommand()
        {
            // Differs from GetUploadModeCommand only in the third byte, 0x01 here versus 0x02.
            byte[] content = new byte[] { 0x99, 0x34, 0x01 };
            return content;
        }

        /// <summary>
        /// 获取蓝牙上传模式命令
        /// </summary>
        /// <returns></returns>
        public static byte[] GetUploadModeCommand()
        {
            byte[] content = new byte[] { 0x99, 0x34, 0x02 };
            return content;
        }

        /// <summary>
        /// 获取电池状态
        /// </summary>
        /// <returns></returns>
        public static byte[] GetBatteryStateCommand()
        {
            byte[] content = new byte[] { 0x99, 0x35 };
            return content;
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 格式化包的内容值
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string FormatPacketContent(byte[] content)
        {
            // Each byte becomes two lowercase hex digits with no separators, so {0x99, 0x22, 0x01}
            // gives "0x992201". An empty array gives "0x", and null throws.
            StringBuilder sb = new StringBuilder();
            sb.Append("0x");
            for (int i = 0; i < content.Length; i++)
            {
                sb.Append(content[i].ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 获取蓝牙地址
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string GetBleAddress(byte[] content)
        {
            // Only a 9-byte reply is accepted. The address is taken from bytes 3 to 8, whereas
            // GetConnectBleCommand writes it at offsets 2 to 7.
            if (content == null || content.Length != 9)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 3; i < 9; i++)
            {
                string str = content[i].ToString("x2");
                // Every byte but the last is followed by a colon, so bytes 01 02 0a 0b 0c 0d give
                // "01:02:0a:0b:0c:0d".
                if (i < 8)
                {
                    sb.Append(str).Append(":");
                }
                else
                {
                    sb.Append(str);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取蓝牙地址的字节数据
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static byte[] GetBleAddressData(string content)
        {
            if (content == null)
            {
                return null;
            }
            // Reverses GetBleAddress: the string must split into exactly six parts, otherwise the
            // result is null. A successful result has the six-byte form GetConnectBleCommand
            // accepts.
            string[] charArray = content.Split(':');
            if (charArray.Length == 6)
            {
                byte[] result = new byte[6];
                for (int i = 0; i < charArray.Length; i++)
                {
                    // Each part is parsed as hex; a non-hex part throws FormatException and a
                    // value above ff throws OverflowException.
                    result[i] = Convert.ToByte(charArray[i], 16);
                }
                return result;
            }
            return null;
        }


        /// <summary>
        /// 获取蓝牙广播名字
        /// </summary>
        /// <param name="content"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string GetBleDeviceName(byte[] content, int index, int count)
        {
            // The index is relative to the payload, so it is shifted past the three header bytes;
            // for example, index 6 and count 4 read bytes 9 to 12 of the 21-byte reply.
            index += 3;
            if (content == null || content.Length != 21)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = index; i < index + count; i++)
            {
                // Each byte becomes one char directly, with no text decoding, and reading past
                // byte 20 throws.
                sb.Append((char)content[i]);
            }

            return sb.ToString();
        }


        /// <summary>
        /// 获取蓝牙设备Id
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string GetDeviceId(byte[] content)
        {
            // Reads the same offsets 3 to 8 as GetBleAddress, but from a 21-byte reply, and joins
            // them as 12 hex digits with no colons.
            if (content == null || content.Length != 21)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 3; i < 9; i++)
            {
                string str = content[i].ToString("x2");
                sb.Append(str);
            }

            return sb.ToString();
        }


        /// <summary>
        /// 自检命令返回上立即需要内部模组测试成功
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsTestSuccess(byte[] data)
        {
            // Success needs exactly three bytes with 0x01 in the third; any other value, any other
            // length, or null gives false.
            if (data == null || data.Length != 3)
            {
                return false;
            }
            return data[2] == 0x01;
        }    
        #endregion

    }
}
