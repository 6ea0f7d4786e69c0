using System.Runtime.InteropServices;

namespace TelleNia.Common.SharedMemory
{
    /// <summary>
    /// An extended shared circular queue implementation that stores a single type within the buffer
    /// supporting Enqueue/Dequeue operations.
    /// </summary>
    public class SharedCircularQueue<T> : SharedBufferWithMutex
        where T : struct
    {
        /// <summary>
        /// The queue header is 12 bytes: three 4-byte integers for head, tail and size, laid out
        /// back to back.
        /// </summary>
        private static readonly int _queueHeaderSize;
        private static readonly long _queueHeadPosotion;
        private static readonly long _queueTailPosotion;
        private static readonly long _queueSizePosotion;
        private int _headerSize;
        private int _customHeaderSize;
        private int _capacity;
        private bool _allowOverwrite;
        private int _sizeOfT;
        private int _version;
        private bool _isOpened;

        static SharedCircularQueue()
        {
            // 12 equals the three 4-byte header fields, so anything stored after the header starts
            // at offset 12.
            _queueHeaderSize = 12;
            _queueHeadPosotion = 0;
            // Each header field is 4 bytes wide, so the tail offset is the head offset plus 4,
            // giving 4.
            _queueTailPosotion = _queueHeadPosotion + 4;
            // The size field follows the tail, giving offset 8; it ends at byte 12, matching the
            // header size.
            _queueSizePosotion = _queueTailPosotion + 4;
        }

        /// <summary>
        /// A queue of capacity items of T in the shared buffer called name, after the 12-byte
        /// header.
        /// </summary>
        public SharedCircularQueue(string name, int capacity, bool allowOverwrite = false)
            : base(name, _queueHeaderSize + (long)capacity * Marshal.SizeOf(typeof(T)))
        {
            _headerSize = _queueHeaderSize;
            _capacity = capacity;
            _allowOverwrite = allowOverwrite;
            _sizeOfT = Marshal.SizeOf(typeof(T));
        }

        /// <summary>
        /// Overrides the base Open of SharedBufferWithMutex; the returned bool reports whether the
        /// queue opened.
        /// </summary>
        public override bool Open()
        {
            _isOpened = base.Open();
            return _isOpened;
        }

        /// <summary>
        /// Add a type T value into the end of the queue
        /// </summary>
        /// <param name="source"></param>
        public virtual void Enqueue(T source)
        {
            Lock();
            try
            {
                if (IsFull)
                {
                    if (!AllowOverwrite)
                        throw new System.InvalidOperationException("The queue is full.");
                    // The oldest item gives way to the new one.
                    Head = (Head + 1) % Capacity;
                    Size = Size - 1;
                }
                Write(ItemPosition(Tail), ref source);
                Tail = (Tail + 1) % Capacity;
                Size = Size + 1;
            }
            finally
            {
                Unlock();
            }
        }

        private long ItemPosition(int index)
        {
            return _headerSize + _customHeaderSize + (long)index * _sizeOfT;
        }

        /// <summary>
        /// Remove and Return the first item of the queue
        /// </summary>
        /// <returns></returns>
        public virtual T Dequeue()
        {
            // default(T) is the zero-initialised value of the struct, which can look the same as a
            // real stored item.
            Lock();
            try
            {
                if (IsEmpty)
                    throw new System.InvalidOperationException("The queue is empty.");
                T item;
                Read(ItemPosition(Head), out item);
                Head = (Head + 1) % Capacity;
                Size = Size - 1;
                return item;
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// Write a T into the the specificed position
        /// </summary>
        /// <typeparam name="TY"></typeparam>
        /// <param name="position"></param>
        /// <param name="source"></param>
        public virtual void WriteHeader<TY>(long position, ref TY source)
            where TY : struct
        {
            Write(position, ref source);
        }

        /// <summary>
        /// Read out a T from the the specificed position
        /// </summary>
        /// <typeparam name="TY"></typeparam>
        /// <param name="position"></param>
        /// <param name="data"></param>
        public virtual void ReadHeader<TY>(long position, out TY data)
            where TY : struct
        {
            Read(position, out data);
        }

        /// <summary>
        /// Read out a T from the the specificed position
        /// </summary>
        /// <typeparam name="TY"></typeparam>
        /// <param name="position"></param>
        public virtual TY ReadHeader<TY>(long position)
            where TY : struct
        {
            // Convenience overload that wraps the out-parameter ReadHeader so a header value can
            // be read in one expression.
            TY source;
            ReadHeader<TY>(position, out source);
            return source;
        }
        #region Properties
        public bool IsOpened
        {
            get { return _isOpened; }
            set { _isOpened = value; }
        }

        /// <summary>
        /// Check if the queue is full
        /// </summary>
        public virtual bool IsFull
        {
            // IsFull and IsEmpty are virtual so derived queues can compute them from their own
            // layout.
            get { return Size >= Capacity; }
        }

        /// <summary>
        /// Check if the queue is empty
        /// </summary>
        public virtual bool IsEmpty
        {
            get { return Size == 0; }
        }

        /// <summary>
        ///  Should a new type T being written into the queue if the queue is full
        /// </summary>
        public bool AllowOverwrite
        {
            // AllowOverwrite decides whether an Enqueue on a full queue may replace the oldest
            // item.
            get { return _allowOverwrite; }
            set { _allowOverwrite = value; }
        }

        /// <summary>
        /// The maximun number of T the circular queue can be hold.
        /// </summary>
        private int Capacity
        {
            // Capacity counts items of T, not bytes.
            get { return _capacity; }
            set { _capacity = value; }
        }

        /// <summary>
        /// The  starting position of the first unconsumed item in the queue
        /// </summary>
        private int Head
        {
            // Head, Tail and Size are read from the header fields at offsets 0, 4 and 8 in the
            // shared buffer.
            get { return ReadHeader<int>(_queueHeadPosotion); }
            set { WriteHeader(_queueHeadPosotion, ref value); }
        }

        /// <summary>
        /// The insert position of the next type T
        /// </summary>
        private int Tail
        {
            get { return ReadHeader<int>(_queueTailPosotion); }
            set { WriteHeader(_queueTailPosotion, ref value); }
        }

        /// <summary>
        /// The number of available T in the queue
        /// </summary>
        private int Size
        {
            get { return ReadHeader<int>(_queueSizePosotion); }
            set { WriteHeader(_queueSizePosotion, ref value); }
        }
        #endregion
    }
}
