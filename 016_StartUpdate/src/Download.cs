/*
 * Downloads one URL to a local file on a background thread. It exposes progress as a fraction of
 * the response's content length, plus completed and failed flags for a caller to poll. A Stop
 * request ends the copy at the next 1 KB chunk.
 */
using System;
using System.Threading;
using System.Net;
using System.IO;

namespace StartUpdate
{
    public class Download
    {
        private double _progress;
        private bool _stop;
        private Thread _thread;
        private string _url;
        private string _localFile;

        private bool _isCompleted;
        private bool _isFailed;

        public double Progress
        {
            get
            {
                return _progress;
            }
        }

        public bool IsCompleted
        {
            get
            {
                return _isCompleted;
            }
        }

        public bool IsFailed
        {
            get
            {
                return _isFailed;
            }
        }

        public Download()
        {
            // The thread is created once here, so each instance can run Start only once; a second
            // Start throws because the thread was already started.
            _thread = new Thread(_Download);
        }

        public void Start(string url, string localFile)
        {
            _url = url;
            _localFile = localFile;
            _thread.Start();
        }

        public void Stop()
        {
            _stop = true;
        }

        private void _Download()
        {
            try
            {
                _progress = 0;
                _stop = false;

                HttpWebRequest httpWebRequest = WebRequest.Create(_url) as HttpWebRequest;
                httpWebRequest.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                // A null proxy sends the request directly, without any system proxy.
                httpWebRequest.Proxy = null;
                HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                long httpfilesize = httpWebResponse.ContentLength;
                string localDir = Path.GetDirectoryName(_localFile);
                
                Directory.CreateDirectory(localDir);
                File.Delete(_localFile);

                using (Stream httpStream = httpWebResponse.GetResponseStream())
                {
                    // A read that waits more than 10 seconds throws, which ends in the failed
                    // state.
                    httpStream.ReadTimeout = 10000;
                    using (Stream localFile = new FileStream(_localFile, FileMode.Create))
                    {
                        long loadedLength = 0;
                        byte[] bytesDownload = new byte[1024];
                        int count = httpStream.Read(bytesDownload, 0, bytesDownload.Length);
                        while (count > 0)
                        {
                            // Stopping closes both streams and leaves the loop, and the code after
                            // the loop still sets the completed flag with a partial file on disk.
                            if (_stop)
                            {
                                localFile.Flush();
                                localFile.Close();
                                httpStream.Close();
                                break;
                            }

                            loadedLength += count;
                            localFile.Write(bytesDownload, 0, count);
                            // Progress reaches exactly 1.0 only when the bytes read equal
                            // ContentLength; when the server sends no length, ContentLength is -1
                            // and the fraction is negative.
                            _progress = (double)loadedLength / (double)httpfilesize;

                            count = httpStream.Read(bytesDownload, 0, bytesDownload.Length);
                        }
                    }
                }
                _isCompleted = true;
            }
            catch (Exception ex)
            {
                string.Format("下载文件({0})失败！\n{1})", _url, ex.ToString());
                _isFailed = true;
            }
        }
    }
}
