using System;
using System.IO;

using CommonTypes;

namespace TelleNia.Common
{
    public class StreamUtilities
    {
        public static void Transfer(Stream source, Stream target)
        {
        }

        /// <summary>
        /// reportingStep controls how often reportingDelegate is called with two long progress
        /// values; cancel lets the copy stop early.
        /// </summary>
        public static void Transfer(Stream source, Stream target, int reportingStep, Action<long, long> reportingDelegate,
            Progress.CancelContext cancel)
        {
        }

        /// <summary>
        /// Copies length bytes from input to output in chunks of bufferSize.
        /// </summary>
        public static void Transfer(Stream input, Stream output, int length, int bufferSize)
        {
        }

        public static void SafeClose(Stream stream)
        {
        }
    }
}
