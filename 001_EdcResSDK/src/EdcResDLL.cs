/*
 * P/Invoke entry points into the native edcres library: setup and teardown, key generation, online
 * and offline resource encryption from a file or an in-memory buffer, decryption, app key-pair
 * generation, wrapping a key with a public key and unwrapping it with a private key, and reading
 * resource metadata. Every import uses StdCall with SetLastError and returns a native int status
 * that callers cast to ErrorCode. Strings cross as ANSI LPStr. Output lands in caller-allocated
 * byte arrays paired with a ref int, which the wrappers in EdcResSDKAPI pass in as the buffer size
 * and read back as the number of valid bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace EdcResSDK
{
    class EdcResDLL
    {
        /// <summary>
        /// All imports below resolve against this library name. The loader looks it up on the first
        /// call, so a missing DLL surfaces then as DllNotFoundException rather than when the type
        /// loads.
        /// </summary>
        const string DLL_NAME = "edcres.dll";

        /// <summary>
        /// With SetLastError, any OS error code the native call sets can be read afterwards through
        /// Marshal.GetLastWin32Error. It is separate from the int status returned here.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int EDCTest(int num);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int EDCInit([MarshalAs(UnmanagedType.LPStr)] string logCfgPath);

        /// <summary>
        /// The wrapper passes IntPtr.Zero for reserved.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int EDCFini(IntPtr reserved);

        /// <summary>
        /// A byte array is blittable and pinned for the call, so native writes land directly in
        /// buffer. len goes in as the array size and comes back as the count of key bytes.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GenerateKey(
            byte[] buffer,
            ref int len
            );

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GenerateOnlineEncryptRes(
            [MarshalAs(UnmanagedType.LPStr)] string filePath,
            [MarshalAs(UnmanagedType.LPStr)] string key,
            byte[] outputStream,
            ref int outLen,
            [MarshalAs(UnmanagedType.LPStr)] string fid
        );

        /// <summary>
        /// srcLen tells the native side how many bytes of srcStream to read. It is not taken from
        /// the array, so it must not exceed srcStream.Length.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GenerateOnlineEncryptFromBuffer(
            byte[] srcStream,
            int srcLen,
            [MarshalAs(UnmanagedType.LPStr)] string key,
            byte[] outputStream,
            ref int outLen,
            [MarshalAs(UnmanagedType.LPStr)] string fid
        );

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GenerateOfflineEncryptRes(
            [MarshalAs(UnmanagedType.LPStr)] string filePath,
            byte[] outputStream,
            ref int outLen
        );

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GenerateOfflineEncryptBuffer(
            byte[] srcStream,
            int srcLen,
            byte[] outputStream,
            ref int outLen
        );

        /// <summary>
        /// encryptedKey and appPrivateKey travel as ANSI text, the same form the API wrapper
        /// produces from EncryptKey and GenerateAppKeyPair.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int DecryptRes(
            [MarshalAs(UnmanagedType.LPStr)] string encryptFilePath,
            [MarshalAs(UnmanagedType.LPStr)] string encryptedKey,
            [MarshalAs(UnmanagedType.LPStr)] string appPrivateKey,
            byte[] outputStream,
            ref int outLen
        );

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int DecryptResBuffer(
            byte[] srcStream,
            int srcLen,
            [MarshalAs(UnmanagedType.LPStr)] string encryptedKey,
            [MarshalAs(UnmanagedType.LPStr)] string appPrivateKey,
            byte[] outputStream,
            ref int outLen
        );

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GenerateAppKeyPairFile(
            [MarshalAs(UnmanagedType.LPStr)] string privateKeyPath,
            [MarshalAs(UnmanagedType.LPStr)] string publicKeyPath
        );

        /// <summary>
        /// Both key buffers are filled in one call. Each length is in/out on its own, so the
        /// private and public keys can come back with different sizes.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GenerateAppKeyPair(
            byte[] privateKeyBuffer,
            ref int privateKeyLen,
            byte[] publicKeyBuffer,
            ref int publickKeyLen
        );

        /// <summary>
        /// Unlike the string imports, keys here are raw byte arrays with explicit lengths, so no
        /// terminator is added. The caller encodes text to bytes first.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int EncryptKey(
            byte[] keyBuffer,
            int keyLen,
            byte[] publicKeyBuffer,
            int pubKeyLen,
            byte[] encrypedKeyBuffer,
            ref int outLen
        );

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int DecryptKey(
            byte[] encrypedKeyBuffer,
            int keyLen,
            byte[] priKeyBuffer,
            int priKeyLen,
            byte[] decryptedKeyBuffer,
            ref int outLen
        );

        /// <summary>
        /// ResInfo is passed by reference as an ANSI sequential struct, so the fields set by the
        /// native side reach the caller's copy.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetResInfo(
            [MarshalAs(UnmanagedType.LPStr)] string filePath,
            byte[] keyBuffer,
            int keyLen,
            byte[] priKeyBuffer,
            int priKeyLen,
            ref ResInfo info
            );

        /// <summary>
        /// This is the in-memory form of GetResInfo: srcLen bytes of srcStream are read instead of
        /// a file, and info is filled the same way.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetResInfoBuffer(
            byte[] srcStream,
            int srcLen,
            byte[] keyBuffer,
            int keyLen,
            byte[] priKeyBuffer,
            int priKeyLen,
            ref ResInfo info
            );

    }
}
