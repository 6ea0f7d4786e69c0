// Stand-in for SuperSocket.Common 1.6 (not served): the mark search and the segment buffer that
// receive filters use. Only the members the project calls.
using System;
using System.Collections.Generic;

namespace SuperSocket.Common
{
    /// <summary>
    /// A mark to find in a byte stream, and how many of its first items the end of the last
    /// buffer already matched.
    /// </summary>
    public class SearchMarkState<T> where T : IEquatable<T>
    {
        public SearchMarkState(T[] mark)
        {
            Mark = mark;
        }

        public T[] Mark { get; private set; }

        public int Matched { get; set; }
    }

    public static class Extensions
    {
        /// <summary>
        /// Returns the index where the mark starts, or -1; parsedLength is then the count of this
        /// buffer's bytes up to the mark's end. A mark that the last buffer began is completed at
        /// the start of this one and gives offset. A mark begun at the end of this buffer sets
        /// Matched and gives -1.
        /// </summary>
        public static int SearchMark<T>(this IList<T> source, int offset, int length, SearchMarkState<T> searchState, out int parsedLength)
            where T : IEquatable<T>
        {
            var mark = searchState.Mark;
            int end = offset + length;
            int matched = searchState.Matched;
            searchState.Matched = 0;
            parsedLength = 0;
            if (matched > 0)
            {
                int n = 0;
                while (matched + n < mark.Length && offset + n < end && source[offset + n].Equals(mark[matched + n]))
                    n++;
                if (matched + n == mark.Length)
                {
                    parsedLength = n;
                    return offset;
                }
                if (offset + n == end)
                {
                    searchState.Matched = matched + n;
                    return -1;
                }
            }
            for (int i = offset; i < end; i++)
            {
                int n = 0;
                while (n < mark.Length && i + n < end && source[i + n].Equals(mark[n]))
                    n++;
                if (n == mark.Length)
                {
                    parsedLength = i + n - offset;
                    return i;
                }
                if (n > 0 && i + n == end)
                {
                    searchState.Matched = n;
                    return -1;
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// The bytes a filter has kept so far, in arrival order.
    /// </summary>
    public class ArraySegmentList
    {
        private readonly List<byte> _data = new List<byte>();

        public int Count
        {
            get { return _data.Count; }
        }

        public void AddSegment(byte[] array, int offset, int length)
        {
            AddSegment(array, offset, length, false);
        }

        /// <summary>
        /// The bytes are always copied, so the caller may reuse its array either way.
        /// </summary>
        public void AddSegment(byte[] array, int offset, int length, bool toBeCopied)
        {
            for (int i = offset; i < offset + length; i++)
                _data.Add(array[i]);
        }

        public void ClearSegements()
        {
            _data.Clear();
        }

        public byte[] ToArrayData(int startIndex, int length)
        {
            return _data.GetRange(startIndex, length).ToArray();
        }

        public void TrimEnd(int trimSize)
        {
            _data.RemoveRange(_data.Count - trimSize, trimSize);
        }
    }
}
