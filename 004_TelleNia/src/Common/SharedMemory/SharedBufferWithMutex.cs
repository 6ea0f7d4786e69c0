using System;
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace TelleNia.Common.SharedMemory
{
    /// <summary>
    /// A named block of shared memory that processes open by name, guarded by a named mutex.
    /// Derived classes lay out their data in it with Read and Write.
    /// </summary>
    public abstract class SharedBufferWithMutex : IDisposable
    {
        private MemoryMappedFile mappedFile;
        private MemoryMappedViewAccessor view;
        private Mutex mutex;

        protected SharedBufferWithMutex(string name, long bufferSize)
        {
            Name = name;
            BufferSize = bufferSize;
        }

        public string Name { get; private set; }

        public long BufferSize { get; private set; }

        /// <summary>
        /// Creates the buffer, or opens it when another user already made it under this name.
        /// </summary>
        public virtual bool Open()
        {
            mappedFile = MemoryMappedFile.CreateOrOpen(Name, BufferSize);
            view = mappedFile.CreateViewAccessor(0, BufferSize);
            mutex = new Mutex(false, Name + "_Mutex");
            return true;
        }

        public virtual void Close()
        {
            if (view != null) view.Dispose();
            if (mappedFile != null) mappedFile.Dispose();
            if (mutex != null) mutex.Close();
            view = null;
            mappedFile = null;
            mutex = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Waits for the mutex; false when the wait timed out.
        /// </summary>
        protected bool Lock(int timeoutMillis = Timeout.Infinite)
        {
            try
            {
                return mutex.WaitOne(timeoutMillis);
            }
            catch (AbandonedMutexException)
            {
                return true;
            }
        }

        protected void Unlock()
        {
            mutex.ReleaseMutex();
        }

        protected void Write<T>(long position, ref T data) where T : struct
        {
            view.Write(position, ref data);
        }

        protected void Read<T>(long position, out T data) where T : struct
        {
            view.Read(position, out data);
        }
    }
}
