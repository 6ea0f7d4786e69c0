/*
 * Resource metadata filled by GetResInfo. Field order and ANSI strings must match the native
 * struct layout.
 */
using System;
using System.Runtime.InteropServices;

namespace EdcResSDK
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ResInfo
    {
        public string resType;
        public string encryptType;
        public string version;
        public Int64 length;
        public string fid;
    }
}
