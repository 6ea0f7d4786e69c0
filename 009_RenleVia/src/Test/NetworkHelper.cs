/*
 * Polls the operating system's network availability on a background thread and raises
 * NetworkStatusChanged whenever the result differs from the previous poll. The single instance is
 * created by the static initializer of the nested Nest class and reached through Instance.
 * StartNetConnTestThread begins polling and StopNetConnTestThread ends it. Events are raised on
 * the polling thread while the shared static locker is held.
 */
using System;
using System.Threading;
using RenleVia;
using RenleVia.Event;
using System.Net.NetworkInformation;

namespace RenleVia.Test
{
    /// <summary>
    ///  网络连通检测
    /// </summary>
    class NetworkHelper
    {
        /// <summary>
        /// Shared by every caller of OnNetworkStatusChanged, so handlers run one at a time and
        /// serialize with any other code that locks this object.
        /// </summary>
        public static readonly object locker = new object();

        private Thread _netConnTestThread;
        private bool _isNetworkAvailable;

        public event EventHandler<NetworkStatusChangedEventArgs> NetworkStatusChanged;

        private NetworkHelper()
        {
            Init();
        }

        private void Init()
        {
        }

        // Helper静态属性采用嵌套类方法实现
        private class Nest
        {
            /// <summary>
            /// Created when Nest's static initializer runs, which gives one shared helper without
            /// explicit locking.
            /// </summary>
            private static NetworkHelper _instance = new NetworkHelper();
            private Nest() { }

            public static NetworkHelper Instance
            {
                get { return _instance; }
            }
        }

        public static NetworkHelper Instance
        {
            get { return Nest.Instance; }
        }

        public void StartNetConnTestThread()
        {
            if (_netConnTestThread == null)
                _netConnTestThread = new Thread(NetworkAvailableTest) { IsBackground = true, Name = "NetworkAvailableTestThread"};

            _netConnTestThread.Start();
        }

        public void StopNetConnTestThread()
        {
            if (_netConnTestThread != null)
                _netConnTestThread.Abort();
        }

        private void OnNetworkStatusChanged(NetworkStatusChangedEventArgs e)
        {
            // Subscribers run inside this lock on the polling thread.
            lock (locker)
            {
                if (NetworkStatusChanged != null)
                {
                    NetworkStatusChanged(this, e);
                }
            }
        }

        public bool IsNetworkAvailable
        {
            // Each read queries NetworkInterface.GetIsNetworkAvailable anew rather than returning
            // a stored value.
            get { return NetworkInterface.GetIsNetworkAvailable(); }
            private set { _isNetworkAvailable = value; }
        }
        
        private void NetworkAvailableTest()
        {
            // Starting at true means an unavailable network at startup raises a false event on the
            // first pass, while an available one raises nothing until it changes.
            var preNetworkAvilable = true;
            while (true)
            {
                if (IsNetworkAvailable != preNetworkAvilable)
                {
                    OnNetworkStatusChanged(new NetworkStatusChangedEventArgs { IsNetworkAvailable = IsNetworkAvailable });
                    preNetworkAvilable = IsNetworkAvailable;
                }

                // The sleep sets the polling granularity, so an outage shorter than
                // AppConsts.THREAD_INTERVAL can pass unnoticed.
                Thread.Sleep(AppConsts.THREAD_INTERVAL);
            }
        }
    }
}
