using System;
using System.IO;
using System.IO.Ports;
using System.Runtime;
using System.Threading;

namespace RenleVia.ComSerialPort
{
    /// <summary>
    /// Reaches private fields of SerialPort and its internal stream by reflection, using .NET
    /// Framework field names. Mono's SerialPort has none of them (and no event loop to patch or
    /// stop), so there the port is only opened and closed.
    /// </summary>
    public class SerialPortHelper
    {
        /// <summary>
        /// Args USB口名称; returns the opened port
        /// </summary>
        public static SerialPort SetupSerialPortWithWorkaround(string portName)
        {
            System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort(portName);

            // Use reflection to get access to fields in the internal stream
            // Note we need to call SerialPort Open to get things setup, and then grab the stream
            port.Open();
            var fieldInternalSerialStream = typeof(System.IO.Ports.SerialPort).GetField("internalSerialStream", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fieldInternalSerialStream == null)
                return port;
            System.IO.Stream internalSerialStream = (System.IO.Stream)fieldInternalSerialStream.GetValue(port);
            System.Threading.AutoResetEvent receivedEvent = (System.Threading.AutoResetEvent)internalSerialStream.GetType().GetField("eventRunLoop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(internalSerialStream);
            System.Threading.AutoResetEvent shutdownEvent = (System.Threading.AutoResetEvent)internalSerialStream.GetType().GetField("shutdownEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(internalSerialStream);

            // The array holds the stream's own received and shutdown events, in that order, and
            // replaces its eventLoopWaitHandles field.
            System.Threading.WaitHandle[] eventLoopWaitHandles = new System.Threading.WaitHandle[] { receivedEvent, shutdownEvent };

            var fieldEventLoopWaitHandles = internalSerialStream.GetType().GetField("eventLoopWaitHandles", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            fieldEventLoopWaitHandles.SetValue(internalSerialStream, eventLoopWaitHandles);
            return port;
        }

        /// <summary>
        /// Order matters. The handler is detached first so no callback runs during close. Next the
        /// stream's event loop is told to shut down, and only then is the port closed and disposed.
        /// A null port skips all of it, including the shutdown signal.
        /// </summary>
        public static void Dispose(SerialPort port, Stream internalSerialStream, SerialDataReceivedEventHandler handler, bool disposing)
        {
            if (port != null)
            {
                port.DataReceived -= handler;
                ShutdownEventLoopHandler(internalSerialStream);
                port.Close();
                port.Dispose();
            }
        }

        public static void SafeDisconnect(SerialPort port, Stream internalSerialStream, SerialDataReceivedEventHandler handler)
        {
            Dispose(port, internalSerialStream, handler, true);

            // Forces a collection and waits for finalizers, so finalizers of the closed port's
            // objects run before this method returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private static void ShutdownEventLoopHandler(Stream internalSerialStream)
        {
            // A null stream has no event loop to stop.
            if (internalSerialStream == null)
                return;
            var fieldShutdownEvent = internalSerialStream.GetType().GetField("shutdownEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fieldShutdownEvent == null)
                return;
            AutoResetEvent shutdownEvent = (AutoResetEvent)fieldShutdownEvent.GetValue(internalSerialStream);
            // Setting the shutdown event wakes the stream's event loop so it can exit.
            if (shutdownEvent != null)
                shutdownEvent.Set();
        }
    }
}
