using System;
using System.IO;
using System.Reflection;

namespace BlackBoardControl {
    /// <summary>
    /// Builds a .cur file in memory from the numbered cursor resource of an assembly, taking the
    /// image of the group nearest to InerWidth x InerHeight. The numbered cursors are embedded as
    /// manifest resources "&lt;assembly&gt;.Cursor.&lt;id&gt;.cur" (the build here carries no Win32
    /// resource section); Data is null when the assembly has no such cursor.
    /// </summary>
    public class ColorCursorFromResourceHelper {
        private readonly Assembly _assembly;
        private readonly int _resourceId;

        public ColorCursorFromResourceHelper(Assembly assembly, int win32ResourceId) {
            _assembly = assembly;
            _resourceId = win32ResourceId;
            InerWidth = 32;
            InerHeight = 32;
        }

        public int InerWidth { get; set; }

        public int InerHeight { get; set; }

        public byte[] Data {
            get {
                byte[] group;
                using (Stream stream = _assembly.GetManifestResourceStream(
                           _assembly.GetName().Name + ".Cursor." + _resourceId + ".cur")) {
                    if (stream == null) {
                        return null;
                    }
                    group = new byte[stream.Length];
                    stream.Read(group, 0, group.Length);
                }
                // ICONDIR (6 bytes) then one 16-byte entry per image; a size byte of 0 means 256.
                int count = BitConverter.ToUInt16(group, 4);
                int best = -1, bestDiff = int.MaxValue;
                for (int i = 0; i < count; i++) {
                    int w = group[6 + i * 16] == 0 ? 256 : group[6 + i * 16];
                    int h = group[7 + i * 16] == 0 ? 256 : group[7 + i * 16];
                    int diff = Math.Abs(w - InerWidth) + Math.Abs(h - InerHeight);
                    if (diff < bestDiff) {
                        best = i;
                        bestDiff = diff;
                    }
                }
                if (best < 0) {
                    return null;
                }
                int size = BitConverter.ToInt32(group, 6 + best * 16 + 8);
                int offset = BitConverter.ToInt32(group, 6 + best * 16 + 12);
                byte[] data = new byte[22 + size];
                Array.Copy(group, 0, data, 0, 4);
                data[4] = 1;
                Array.Copy(group, 6 + best * 16, data, 6, 12);
                BitConverter.GetBytes(22).CopyTo(data, 18);
                Array.Copy(group, offset, data, 22, size);
                return data;
            }
        }
    }
}
