using System;
using System.IO;

using CommonTypes;

namespace TelleNia.Common
{
    public class StreamUtilities
    {
        public static void Transfer(Stream source, Stream target)
        {
            Transfer(source, target, 0, null, null);
        }

        /// <summary>
        /// reportingStep controls how often reportingDelegate is called with two long progress
        /// values; cancel lets the copy stop early.
        /// </summary>
        public static void Transfer(Stream source, Stream target, int reportingStep, Action<long, long> reportingDelegate,
            Progress.CancelContext cancel)
        {
            // Copies until the end of source; after every reportingStep bytes (and at the end)
            // reportingDelegate gets the bytes copied so far and the source length (-1 when the
            // stream cannot tell). A cancel stops the copy between two chunks.
            var buffer = new byte[81920];
            long total = source.CanSeek ? source.Length : -1;
            long copied = 0;
            long reported = 0;
            int read;
            while ((cancel == null || !cancel.IsCanceled) && (read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
                copied += read;
                if (reportingDelegate != null && reportingStep > 0 && copied - reported >= reportingStep)
                {
                    reported = copied;
                    reportingDelegate(copied, total);
                }
            }
            if (reportingDelegate != null && reported != copied)
                reportingDelegate(copied, total);
        }

        /// <summary>
        /// Copies length bytes from input to output in chunks of bufferSize.
        /// </summary>
        public static void Transfer(Stream input, Stream output, int length, int bufferSize)
        {
            var buffer = new byte[bufferSize];
            int remaining = length;
            while (remaining > 0)
            {
                int read = input.Read(buffer, 0, System.Math.Min(bufferSize, remaining));
                if (read <= 0)
                    throw new EndOfStreamException();
                output.Write(buffer, 0, read);
                remaining -= read;
            }
        }

        public static void SafeClose(Stream stream)
        {
            if (stream == null)
                return;
            try
            {
                stream.Close();
            }
            catch (Exception ex)
            {
                Log.Write("StreamUtilities.SafeClose", ex);
            }
        }
    }
}
