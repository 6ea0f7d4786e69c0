/*
 * Keeps a process-wide table of known pen models read from an XML resource, indexed both by device
 * id and by serial number, so either value leads to the same PendoDeviceId entry. LoadDeviceIdData
 * must run before lookups find anything, since construction only creates empty tables, and each
 * reload starts again from empty tables. Lookups give null or false for unknown keys.
 */
using Entity.Bean;
using Locales;
using TelleNia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace RenleVia.Wacom.Pendo
{
    public class PendoDeviceFactory
    {
        /// <summary>
        /// Pendo设备DeviceId映射表
        /// </summary>
        private Dictionary<string, PendoDeviceId> _pendoDeviceIdMapping = null;

        /// <summary>
        /// Pendo设备SerialNumber映射表
        /// </summary>
        private Dictionary<string, PendoDeviceId> _pendoSerialNumberMapping = null;

        private PendoDeviceFactory() { Init(); }

        private void Init()
        {
            // The old tables are emptied before fresh ones replace them, so a reload drops every
            // earlier entry.
            if (_pendoDeviceIdMapping != null) _pendoDeviceIdMapping.Clear();
            if (_pendoSerialNumberMapping != null) _pendoSerialNumberMapping.Clear();

            _pendoDeviceIdMapping = new Dictionary<string, PendoDeviceId>();
            _pendoSerialNumberMapping = new Dictionary<string, PendoDeviceId>();
        }


        /// <summary>
        /// 单件实例
        /// </summary>
        public static PendoDeviceFactory Instance
        {
            get { return Nest.Instance; }
        }

        /// <summary>
        /// 单件构建类
        /// </summary>
        private class Nest
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nest() { }

            private Nest() { }

            /// <summary>
            /// Created when Nest is first reached through Instance; the runtime runs this
            /// initializer once.
            /// </summary>
            private static PendoDeviceFactory _instance = new PendoDeviceFactory();

            public static PendoDeviceFactory Instance
            {
                get { return _instance; }
            }
        }


        /// <summary>
        /// 加载Pendo设备DeviceId数据
        /// </summary>
        public void LoadDeviceIdData()
        {
            Init();

            string deviceIdXmlFilePath = ResourceUtil.GetDeviceIdFileResourceResName();
            using (Stream stream = File.OpenRead(deviceIdXmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops the parser from fetching external resources named in the
                // file.
                doc.XmlResolver = null;
                doc.Load(stream);

                XmlNode root = doc.SelectSingleNode("/Locales");
                // The absolute path selects from the document root whatever node root is; if the
                // file has no Locales element, root is null and this call throws.
                XmlNodeList nodeList = root.SelectNodes("/Locales/Book/Node");
                foreach (XmlNode node in nodeList)
                {
                    // A Node missing either attribute throws here, leaving the tables holding only
                    // the nodes read so far.
                    string deviceId = node.Attributes["deviceId"].Value.Trim();
                    string serialNumber = node.Attributes["serialNumber"].Value.Trim();

                    PendoDeviceId pendoDeviceId = new PendoDeviceId();
                    pendoDeviceId.DeviceId = deviceId;
                    pendoDeviceId.SerialNumber = serialNumber;

                    // Indexer assignment means a repeated deviceId or serialNumber keeps the last
                    // Node's entry instead of throwing.
                    _pendoDeviceIdMapping[deviceId] = pendoDeviceId;
                    _pendoSerialNumberMapping[serialNumber] = pendoDeviceId;
                }
            }
        }


        /// <summary>
        /// 是否包含指定deviceId
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool HasDeviceId(string deviceId)
        {
            // A null key makes the dictionary throw ArgumentNullException rather than return
            // false.
            return _pendoDeviceIdMapping.ContainsKey(deviceId);
        }


        /// <summary>
        /// 是否包含指定serialNumber
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public bool HasSerialNumber(string serialNumber)
        {
            return _pendoSerialNumberMapping.ContainsKey(serialNumber);
        }

        
        /// <summary>
        /// 通过deviceId查找设备
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public PendoDeviceId FindByDeviceId(string deviceId)
        {
            PendoDeviceId pendoDeviceId = null;
            // TryGetValue leaves null in pendoDeviceId when the key is absent, so callers get null
            // for an unknown id.
            _pendoDeviceIdMapping.TryGetValue(deviceId, out pendoDeviceId);
            return pendoDeviceId;
        }


        /// <summary>
        /// 通过serialNumber查找设备
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public PendoDeviceId FindBySerialNumber(string serialNumber)
        {
            PendoDeviceId pendoDeviceId = null;
            _pendoSerialNumberMapping.TryGetValue(serialNumber, out pendoDeviceId);
            return pendoDeviceId;
        }

    }
}
