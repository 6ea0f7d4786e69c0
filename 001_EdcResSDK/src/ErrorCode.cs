/*
 * Status codes from the native library: zero is success, -1 an exception, 1xxx bad input, 2xxx
 * processing failures.
 */
namespace EdcResSDK
{
    public enum ErrorCode
    {
        OK = 0,
        EXCEPTION = -1,
        INVALID_FILE_PATH = 1001,
        INVALID_FILE_BUFFER = 1002,
        INVALID_ENCRYPT_FILE = 1003,
        INVALID_RES_KEY = 1004,
        UNSUPPORTED_ENCRYPT_VERSION = 1005,
        INVALID_PUB_PRI_KEY = 1006,
        UNSUPPORTED_FILE_LENGTH = 1007,

        OUT_BUFFER_NOT_ENOUGH = 2001,
        RES_HAS_BEEN_ENCRYPTED = 2002,
        READ_RES_KEY_FAILED = 2003,
        OUT_OF_MEMORY = 2004,


        /// <summary>
        /// These describe resource and encryption types, not status.
        /// </summary>
        RES_TYPE_OFFLINE = 16,
        RES_TYPE_ONLINE = 32,
        ENC_TYPE_AES = 1,
        ENC_TYPE_XOR = 2
    }
}
