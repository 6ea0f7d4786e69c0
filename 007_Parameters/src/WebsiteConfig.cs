/*
 * Holds the website-update settings. The constructor reads each update request value once from the
 * WebsiteConfig section through the inherited ReadStringValue, and the read-only properties return
 * those cached strings. The temp, download-archive and extraction paths are rebuilt on every get
 * under the local application data folder, nested inside the company and product folder names.
 * Only UpdateVersion can be changed, and its setter writes the new value back through
 * WriteStringValue before caching it.
 */
using System;
using System.IO;

namespace Parameters
{
    public class WebsiteConfig : ConfigBase
    {
        private string m_appPath;
        private string m_mainAppPath;
        private string m_UpdateRequestHead;
        private string m_UpdateHost;
        private string m_UpdateUri;
        private string m_UpdateContentType;
        private string m_UpdateMethod;
        private string m_UpdateSCode;
        private string m_UpdateVersion;
        public string AppPath
        {
            get
            {
                return m_appPath;
            }
        }

        public string MainAppPath
        {
            get
            {
                return m_mainAppPath;
            }
        }
               
        /// <summary>
        /// Recomputed on each read and never created on disk here; with LocalApplicationData at
        /// C:\Local this gives C:\Local\&lt;company&gt;\&lt;product&gt;\Temp, and the two
        /// properties below differ only in the last segment.
        /// </summary>
        public string TempPath
        {
            get
            {
                string LOCAL_FOLDER = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(Path.Combine(Path.Combine(LOCAL_FOLDER, COMPANY_FOLDER_NAME), PRODUCT_FOLDER_NAME), "Temp");
            }
        }

        public string UpdateDownloadFile
        {
            get
            {
                string LOCAL_FOLDER = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(Path.Combine(Path.Combine(LOCAL_FOLDER, COMPANY_FOLDER_NAME), PRODUCT_FOLDER_NAME), "UpdateWebsite.zip");
            }
        }
        public string UnZipDownloadPath
        {
            get
            {
                string LOCAL_FOLDER = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(Path.Combine(Path.Combine(LOCAL_FOLDER, COMPANY_FOLDER_NAME), PRODUCT_FOLDER_NAME), "UpdateWebsite");
            }
        }
        public string RequestHead
        {
            get
            {
                return m_UpdateRequestHead;
            }
        }
        public string UpdateHost
        {
            get
            {
                return m_UpdateHost;
            }
        }

        public string UpdateUri
        {
            get
            {
                return m_UpdateUri;
            }
        }
        public string UpdateContentType
        {
            get
            {
                return m_UpdateContentType;
            }
        }
        public string UpdateMethod
        {
            get
            {
                return m_UpdateMethod;
            }
        }
        public string UpdateSCode
        {
            get
            {
                return m_UpdateSCode;
            }
        }
        public string UpdateVersion
        {
            get
            {
                return m_UpdateVersion;
            }
            // value.ToString() throws NullReferenceException for a null value, and because the
            // write comes first, a failed write leaves the cached version unchanged.
            set
            {
                WriteStringValue("WebsiteConfig", "UpdateVersion", value.ToString());
                m_UpdateVersion = value;
            }
        }
        
        public WebsiteConfig()
        {
            // Captured once, so a later change of the working directory does not move AppPath or
            // MainAppPath.
            m_appPath = Environment.CurrentDirectory;
            // Parent folder of the working directory: "C:\App\Bin" gives "C:\App", "/app/bin" gives "/app".
            m_mainAppPath = Path.GetDirectoryName(m_appPath);

            // The UpdateVersion setter writes to the same section and key that this constructor
            // reads, so a saved version is what the next instance loads.
            m_UpdateRequestHead = ReadStringValue("WebsiteConfig", "UpdateRequestHead");
            m_UpdateHost = ReadStringValue("WebsiteConfig", "UpdateHost");
            m_UpdateUri = ReadStringValue("WebsiteConfig", "UpdateUri");
            m_UpdateContentType = ReadStringValue("WebsiteConfig", "UpdateContentType");
            m_UpdateMethod = ReadStringValue("WebsiteConfig", "UpdateMethod");
            // The stored key is spelled UpdateScode, unlike the property name, so changing either
            // spelling changes which stored value is read.
            m_UpdateSCode = ReadStringValue("WebsiteConfig", "UpdateScode");
            m_UpdateVersion = ReadStringValue("WebsiteConfig", "UpdateVersion");
        }
    }
}
