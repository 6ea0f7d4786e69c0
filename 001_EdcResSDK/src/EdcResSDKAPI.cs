/*
 * Exposes the native imports as a public static API that converts between .NET strings or streams
 * and the byte buffers and lengths the native side expects. Each native int is cast to ErrorCode.
 * The key helpers return an empty string on failure instead of a code. File-based encrypt and
 * decrypt first check that the path exists, then size an output buffer as file length plus a fixed
 * header allowance. The native side reports the real length through ref, and only that many bytes
 * are copied to the caller's stream. Keys move as ASCII text in both directions.
 */
using System;
using System.IO;
using System.Text;

namespace EdcResSDK
{


    public sealed class EdcResSDKAPI
    {
        /// <summary>
        /// Extra room reserved for the encrypted-resource header. A 1000-byte file gets a 1088-byte
        /// output buffer. Decryption uses the same sizing.
        /// </summary>
        const int RES_HEAD_LEN = 88;

        public static int EDCTest(int num)
        {
            return EdcResDLL.EDCTest(num);
        }

        public static ErrorCode EDCInit(string logCfgPath)
        {
            ErrorCode result = (ErrorCode)EdcResDLL.EDCInit(logCfgPath);
            return result;
        }

        public static ErrorCode EDCFini()
        {
            ErrorCode result = (ErrorCode)EdcResDLL.EDCFini(IntPtr.Zero);
            return result;
        }

        public static string GenerateKey()
        {
            // 32 bytes of capacity are offered. keyLen is overwritten with the produced length,
            // which bounds the ASCII decode.
            int keyLen = 32;

            byte[] buffer = new byte[keyLen];
            ErrorCode result = (ErrorCode)EdcResDLL.GenerateKey(buffer, ref keyLen);

            if (result != ErrorCode.OK)
            {
                // Failure shows up only as an empty string; the ErrorCode does not reach the
                // caller.
                return "";
            }

            string key = System.Text.Encoding.ASCII.GetString(buffer, 0, keyLen);
            return key;
        }
        public static ErrorCode GenerateOnlineEncryptRes(
            string filePath,
            string resKey,
            Stream outputStream,
            string fid
            )
        {
            FileInfo info = new FileInfo(filePath);
            if (!info.Exists)
                return ErrorCode.INVALID_FILE_PATH;

            // For a 500-byte source, outSize starts at 588. After the call it holds the number of
            // bytes the native side actually produced.
            int outSize = (int)info.Length + RES_HEAD_LEN;
            byte[] buffer = new byte[outSize];
            ErrorCode result = (ErrorCode)EdcResDLL.GenerateOnlineEncryptRes(
                filePath, resKey, buffer, ref outSize, fid);

            // Only a successful call writes; on failure outSize may be the size the native side
            // needed instead.
            if (result == ErrorCode.OK)
                outputStream.Write(buffer, 0, outSize);
            return result;
        }

        public static ErrorCode GenerateOfflineEncryptRes(
            string filePath,
            Stream outputStream)
        {
            FileInfo info = new FileInfo(filePath);
            if (!info.Exists)
                return ErrorCode.INVALID_FILE_PATH;

            int outSize = (int)info.Length + RES_HEAD_LEN;
            byte[] buffer = new byte[outSize];
            ErrorCode result = (ErrorCode)EdcResDLL.GenerateOfflineEncryptRes(
                filePath, buffer, ref outSize);

            if (result == ErrorCode.OK)
                outputStream.Write(buffer, 0, outSize);
            return result;
        }

        public static ErrorCode DecryptRes(
            string encryptFilePath,
            string encryptedResKey,
            string appPrivateKey,
            Stream outputStream)
        {
            FileInfo info = new FileInfo(encryptFilePath);
            if (!info.Exists)
                return ErrorCode.INVALID_FILE_PATH;

            // The buffer is the encrypted file size plus RES_HEAD_LEN, so the plaintext fits with
            // room to spare.
            int outSize = (int)info.Length + RES_HEAD_LEN;
            byte[] buffer = new byte[outSize];
            ErrorCode result = (ErrorCode)EdcResDLL.DecryptRes(
                encryptFilePath, encryptedResKey, appPrivateKey, buffer, ref outSize);

            if (result == ErrorCode.OK)
                outputStream.Write(buffer, 0, outSize);
            return result;
        }

        public static ErrorCode GenerateAppKeyPairFile(
            string privateKeyPath,
            string publicKeyPath
            )
        {
            FileInfo info1 = new FileInfo(privateKeyPath);
            FileInfo info2 = new FileInfo(publicKeyPath);

            // Both files must already exist before the native call writes the key pair into them.
            // If either is missing, the native side is never reached.
            if (!info1.Exists || !info2.Exists)
                return ErrorCode.INVALID_FILE_PATH;

            ErrorCode result = (ErrorCode)EdcResDLL.GenerateAppKeyPairFile(privateKeyPath, publicKeyPath);
            return result;
        }


        public static ErrorCode GenerateAppKeyPair(
            ref string privateKey,
            ref string publicKey
            )
        {
            // Each key gets 2048 bytes of capacity. The lengths returned through ref decide how
            // much of each buffer is decoded.
            int priKeyLen = 2048;
            byte[] priKeyBuffer = new byte[priKeyLen];
            int pubKeyLen = 2048;
            byte[] pubKeyBuffer = new byte[pubKeyLen];

            ErrorCode result = (ErrorCode)EdcResDLL.GenerateAppKeyPair(priKeyBuffer, ref priKeyLen, pubKeyBuffer, ref pubKeyLen);
            // The keys are decoded whatever the result, so check the returned code before using
            // them.
            privateKey = System.Text.Encoding.ASCII.GetString(priKeyBuffer, 0, priKeyLen);
            publicKey = System.Text.Encoding.ASCII.GetString(pubKeyBuffer, 0, pubKeyLen);
            return result;
        }


        public static string EncryptKey(
            string key,
            string publicKey
            )
        {

            // The key and public key become ASCII bytes with explicit lengths. The wrapped key
            // comes back as ASCII text of up to 2048 bytes.
            byte[] keyBuffer = System.Text.Encoding.ASCII.GetBytes(key);
            int keyLen = keyBuffer.Length;

            byte[] pubKeyBuffer = System.Text.Encoding.ASCII.GetBytes(publicKey);
            int pubKeyLen = pubKeyBuffer.Length;

            int encryptedKeyLen = 2048;
            byte[] encryptedKeyBuff = new byte[encryptedKeyLen];

            ErrorCode result = (ErrorCode)EdcResDLL.EncryptKey(keyBuffer, keyLen, pubKeyBuffer, pubKeyLen, encryptedKeyBuff, ref encryptedKeyLen);

            if (result != ErrorCode.OK)
            {
                return "";
            }

            string encryptedKey = System.Text.Encoding.ASCII.GetString(encryptedKeyBuff, 0, encryptedKeyLen);
            return encryptedKey;
        }


        public static string DecryptKey(
            string encrypedKey,
            string priKey
            )
        {
            byte[] encryptedKeyBuffer = System.Text.Encoding.ASCII.GetBytes(encrypedKey);
            int encryptedKeyLen = encryptedKeyBuffer.Length;

            byte[] priKeyBuffer = System.Text.Encoding.ASCII.GetBytes(priKey);
            int priKeyLen = priKeyBuffer.Length;

            // The unwrapped key gets the same 32-byte capacity that GenerateKey offers.
            int keyLen = 32;
            byte[] keyBuff = new byte[keyLen];

            ErrorCode result = (ErrorCode)EdcResDLL.DecryptKey(encryptedKeyBuffer, encryptedKeyLen, priKeyBuffer, priKeyLen, keyBuff, ref keyLen);

            if (result != ErrorCode.OK)
            {
                return "";
            }

            string key = System.Text.Encoding.ASCII.GetString(keyBuff, 0, keyLen);
            return key;
        }

        public static ResInfo GetResInfo(
            string filePath,
            string key,
            string priKey
            )
        {
            // If the file is missing, this default ResInfo is returned unchanged, with null
            // strings and zero length.
            ResInfo info = new ResInfo();

            FileInfo fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
                return info;

            byte[] keyBuff = System.Text.Encoding.ASCII.GetBytes(key);
            int keyLen = keyBuff.Length;

            byte[] priKeyBuffer = System.Text.Encoding.ASCII.GetBytes(priKey);
            int priKeyLen = priKeyBuffer.Length;

            // The status code is not passed on. The caller receives only the fields the native
            // side filled into info.
            ErrorCode result = (ErrorCode)EdcResDLL.GetResInfo(filePath, keyBuff, keyLen, priKeyBuffer, priKeyLen, ref info);

            return info;
        }
    }
}
