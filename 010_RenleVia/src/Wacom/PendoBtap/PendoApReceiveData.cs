/*
 * Pairs a byte buffer with an int position; PendoApDevice seeds its unprocessed receive data with
 * an empty array and position 0.
 */
using System;

namespace RenleVia.Wacom.PendoBtap
{
    public class PendoApReceiveData
    {
        /// <summary>
        /// 原始数组
        /// </summary>
        private Byte[] _receiveData;

        public Byte[] ReceiveData
        {
            get { return this._receiveData; }
            set { this._receiveData = value; }
        }

        private int _index;

        public int Index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        /// <summary>
        /// This constructor is private, so callers must supply both the buffer and the position.
        /// </summary>
        private PendoApReceiveData()
        {
        }

        public PendoApReceiveData(Byte[] data, int index)
        {
            this._receiveData = data;
            this._index = index;
        }
    }
}
