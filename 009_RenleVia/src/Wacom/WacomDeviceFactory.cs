/*
 * Keeps one shared registry of known pens, filled from an XML resource, that maps both the
 * colon-form device ID and the serial number to the same WacomDeviceId record. The instance comes
 * from a static field of a nested class, and both maps start empty, so every lookup returns null
 * or false until LoadDeviceIdData has run. WacomDevice.SetDeviceId uses FindBySerialNumber and
 * FindByDeviceId to normalise and match a pen.
 */
using System.Collections.Generic;
using System.Xml;

namespace RenleVia.Wacom {
    /// <summary>
    /// 数位笔设备工厂
    /// </summary>
    public class WacomDeviceFactory {
        #region 一点概述

        /// <summary>
        /// Both maps hold the same records; each key is a trimmed attribute value and is compared
        /// case-sensitively.
        /// </summary>
        private Dictionary<string, WacomDeviceId> _wacomDeviceIdMapping;
        private Dictionary<string, WacomDeviceId> _wacomSerialNumberMapping;

        /// <summary>
        /// 构造子
        /// </summary>
        private WacomDeviceFactory() {
            Init();
        }

        /// <summary>
        /// 初始化函数
        /// </summary>
        private void Init() {
            _wacomDeviceIdMapping = new Dictionary<string, WacomDeviceId>();
            _wacomSerialNumberMapping = new Dictionary<string, WacomDeviceId>();
        }

        /// <summary>
        /// 获取实例（内部实例化）
        /// </summary>
        private class Nest {
            private Nest() {
            }

            // 私有的静态实例
            private static WacomDeviceFactory _instance = new WacomDeviceFactory();

            public static WacomDeviceFactory Instance {
                get { return _instance; }
            }
        }

        /// <summary>
        /// 获取设备实例（来自于内部类）
        /// </summary>
        public static WacomDeviceFactory Instance {
            get { return Nest.Instance; }
        }

        #endregion

        #region 读取数位笔设备ID信息

        /// <summary>
        /// 加载设备 ID 的数据文件
        /// </summary>
        public void LoadDeviceIdData() {
            // Init replaces both maps, so a reload drops entries no longer in the file rather than
            // merging with them.
            Init();
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the XmlDocument from fetching external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            doc.Load(ResourceUtil.GetWacomDeviceIdFileResourceResName());
            foreach (XmlNode node in doc.SelectNodes("/Locales/Book/Node")) {
                WacomDeviceId wacomDeviceId = new WacomDeviceId();
                wacomDeviceId.DeviceId = node.Attributes["deviceId"].Value.Trim();
                wacomDeviceId.SerialNumber = node.Attributes["serialNumber"].Value.Trim();
                // Indexer assignment, not Add: a repeated deviceId or serialNumber keeps the last
                // node's record instead of throwing.
                _wacomDeviceIdMapping[wacomDeviceId.DeviceId] = wacomDeviceId;
                _wacomSerialNumberMapping[wacomDeviceId.SerialNumber] = wacomDeviceId;
            }
        }

        #endregion

        #region 电子笔设备工厂方法

        /// <summary>
        /// 根据设备 ID 判断
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool HasDeviceId(string deviceId) {
            return _wacomDeviceIdMapping.ContainsKey(deviceId);
        }

        /// <summary>
        /// 根据序号判断
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public bool HasSerialNumber(string serialNumber) {
            return _wacomSerialNumberMapping.ContainsKey(serialNumber);
        }

        /// <summary>
        /// 根据设备 ID 进行查找
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public WacomDeviceId FindByDeviceId(string deviceId) {
            // A null argument makes ContainsKey throw; the callers in WacomDevice check for null
            // or empty before calling.
            return _wacomDeviceIdMapping.ContainsKey(deviceId) ? _wacomDeviceIdMapping[deviceId] : null;
        }

        /// <summary>
        /// 根据序号进行查找
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public WacomDeviceId FindBySerialNumber(string serialNumber) {
            return _wacomSerialNumberMapping.ContainsKey(serialNumber) ? _wacomSerialNumberMapping[serialNumber] : null;
        }

        #endregion
    }
}
