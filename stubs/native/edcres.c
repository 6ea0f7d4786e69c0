/*
 * Stand-in for the native resource encryption library edcres.dll, with the entry points that
 * 001_EdcResSDK's EdcResDLL declares. Built by stubs/native/Native.csproj into libedcres.so.
 * The format is this stand-in's own, not the original's:
 *   an 88-byte header: "EDCR", version 1, resource type (16 offline, 32 online), encryption type
 *   (2, XOR), plain length, a check of the resource key, the fid and, for offline resources, the
 *   key masked; then the bytes XORed with a key stream drawn from the resource key.
 * A resource key is 32 hex characters. An app key pair is a small RSA pair in text
 * ("EDCPRI:n:d" and "EDCPUB:n:e"); EncryptKey wraps a resource key with the public key and
 * DecryptKey, DecryptRes and GetResInfo unwrap it with the private key. Offline resources need
 * no key.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#if defined(__i386__)
#define EDCAPI __attribute__((stdcall))
#else
#define EDCAPI
#endif

enum {
    OK = 0, EXCEPTION = -1, INVALID_FILE_PATH = 1001, INVALID_FILE_BUFFER = 1002,
    INVALID_ENCRYPT_FILE = 1003, INVALID_RES_KEY = 1004, UNSUPPORTED_ENCRYPT_VERSION = 1005,
    INVALID_PUB_PRI_KEY = 1006, UNSUPPORTED_FILE_LENGTH = 1007, OUT_BUFFER_NOT_ENOUGH = 2001,
    RES_HAS_BEEN_ENCRYPTED = 2002, OUT_OF_MEMORY = 2004,
    RES_TYPE_OFFLINE = 16, RES_TYPE_ONLINE = 32, ENC_TYPE_XOR = 2
};

#define HEAD_LEN 88
#define KEY_LEN 32
#define WRAPPED_LEN (KEY_LEN / 4 * 16)

typedef struct {
    char magic[4];
    uint32_t version, resType, encType;
    int64_t length;
    uint64_t keyCheck;
    char fid[40];
    unsigned char offlineKey[16];
} Head;

typedef struct {
    char *resType, *encryptType, *version;
    int64_t length;
    char *fid;
} ResInfo;

static uint64_t hash(const void *data, size_t len, uint64_t h)
{
    const unsigned char *p = data;
    while (len--) { h ^= *p++; h *= 0x100000001b3ULL; }
    return h;
}

/* XORs data with a xorshift64* stream seeded from the key. */
static void xor_stream(const char *key, size_t keyLen, unsigned char *data, size_t len)
{
    uint64_t s = hash(key, keyLen, 0xcbf29ce484222325ULL) | 1, r = 0;
    size_t i;
    for (i = 0; i < len; i++) {
        if (i % 8 == 0) { s ^= s >> 12; s ^= s << 25; s ^= s >> 27; r = s * 0x2545f4914f6cdd1dULL; }
        data[i] ^= (unsigned char)(r >> (i % 8 * 8));
    }
}

static uint64_t key_check(const char *key)
{
    return hash(key, KEY_LEN, hash("edcres key check", 16, 0xcbf29ce484222325ULL));
}

static void random_bytes(unsigned char *buf, size_t len)
{
    FILE *f = fopen("/dev/urandom", "rb");
    if (!f || fread(buf, 1, len, f) != len) { size_t i; for (i = 0; i < len; i++) buf[i] = (unsigned char)rand(); }
    if (f) fclose(f);
}

static int read_file(const char *path, unsigned char **data, int *len)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    long n;
    if (!f) return INVALID_FILE_PATH;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    if (n < 0 || n > 0x7fffffffL - HEAD_LEN) { fclose(f); return UNSUPPORTED_FILE_LENGTH; }
    *data = malloc(n ? n : 1);
    if (!*data) { fclose(f); return OUT_OF_MEMORY; }
    *len = (int)fread(*data, 1, n, f);
    fclose(f);
    return OK;
}

/* ---- the app key pair: RSA over a modulus of about 62 bits ---- */

/* a * b % m for m below 2^62, without wider integers. */
static uint64_t mulmod(uint64_t a, uint64_t b, uint64_t m)
{
    uint64_t r = 0;
    for (a %= m; b; b >>= 1, a = (a << 1) % m)
        if (b & 1) r = (r + a) % m;
    return r;
}

static uint64_t powmod(uint64_t b, uint64_t e, uint64_t m)
{
    uint64_t r = 1;
    for (b %= m; e; e >>= 1, b = mulmod(b, b, m))
        if (e & 1) r = mulmod(r, b, m);
    return r;
}

static int is_prime(uint64_t n)
{
    static const uint64_t bases[] = { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37 };
    uint64_t d = n - 1;
    int s = 0, i, j;
    if (n < 4) return n > 1;
    if (n % 2 == 0) return 0;
    while (d % 2 == 0) { d /= 2; s++; }
    for (i = 0; i < 12; i++) {
        uint64_t x = powmod(bases[i], d, n);
        if (x == 1 || x == n - 1 || bases[i] % n == 0) continue;
        for (j = 1; j < s && x != n - 1; j++) x = mulmod(x, x, n);
        if (x != n - 1) return 0;
    }
    return 1;
}

static uint64_t random_prime(void)
{
    uint32_t v;
    do { random_bytes((unsigned char *)&v, sizeof v); v |= 0xC0000001u; v &= 0x7fffffffu; } while (!is_prime(v));
    return v;
}

/* Inverse of e modulo m, 0 when there is none. */
static uint64_t mod_inverse(uint64_t e, uint64_t m)
{
    int64_t t = 0, nt = 1, r = (int64_t)m, nr = (int64_t)e, q, tmp;
    while (nr) {
        q = r / nr;
        tmp = t - q * nt; t = nt; nt = tmp;
        tmp = r - q * nr; r = nr; nr = tmp;
    }
    if (r != 1) return 0;
    return (uint64_t)(t < 0 ? t + (int64_t)m : t);
}

static void make_key_pair(char *pri, char *pub)
{
    uint64_t p, q, n, d;
    do {
        p = random_prime();
        q = random_prime();
        n = p * q;
        d = p == q ? 0 : mod_inverse(65537, (p - 1) * (q - 1));
    } while (!d);
    sprintf(pri, "EDCPRI:%016llx:%016llx", (unsigned long long)n, (unsigned long long)d);
    sprintf(pub, "EDCPUB:%016llx:%016llx", (unsigned long long)n, 65537ULL);
}

/* Reads "EDCxxx:n:e" of the given kind; 0 when the text is no such key. */
static int parse_key(const unsigned char *buf, int len, const char *kind, uint64_t *n, uint64_t *e)
{
    char text[64];
    unsigned long long a, b;
    if (!buf || len <= 0 || len >= (int)sizeof text) return 0;
    memcpy(text, buf, len);
    text[len] = 0;
    if (strncmp(text, kind, 7) || sscanf(text + 7, "%llx:%llx", &a, &b) != 2 || a < 2) return 0;
    *n = a; *e = b;
    return 1;
}

/* Unwraps an encrypted resource key (WRAPPED_LEN hex digits) into key[KEY_LEN]. */
static int unwrap_key(const unsigned char *enc, int encLen, const unsigned char *pri, int priLen, char *key)
{
    uint64_t n, d, c, m;
    char block[17];
    int i;
    if (!parse_key(pri, priLen, "EDCPRI:", &n, &d)) return INVALID_PUB_PRI_KEY;
    if (!enc || encLen != WRAPPED_LEN) return INVALID_RES_KEY;
    for (i = 0; i < KEY_LEN / 4; i++) {
        memcpy(block, enc + i * 16, 16);
        block[16] = 0;
        c = strtoull(block, NULL, 16);
        m = powmod(c, d, n);
        if (m > 0xffffffffULL) return INVALID_PUB_PRI_KEY;
        key[i * 4] = (char)(m >> 24); key[i * 4 + 1] = (char)(m >> 16);
        key[i * 4 + 2] = (char)(m >> 8); key[i * 4 + 3] = (char)m;
    }
    return OK;
}

/* ---- resources ---- */

static int encrypt(const unsigned char *src, int srcLen, const char *key, const char *fid,
                   unsigned char *out, int *outLen, uint32_t resType)
{
    char resKey[KEY_LEN + 1];
    Head h;
    int i;
    if (!src || srcLen < 0) return INVALID_FILE_BUFFER;
    if (srcLen >= 4 && !memcmp(src, "EDCR", 4)) return RES_HAS_BEEN_ENCRYPTED;
    memset(&h, 0, sizeof h);
    if (resType == RES_TYPE_ONLINE) {
        if (!key || strlen(key) != KEY_LEN) return INVALID_RES_KEY;
        memcpy(resKey, key, KEY_LEN);
        if (fid) strncpy(h.fid, fid, sizeof h.fid - 1);
    } else {
        random_bytes(h.offlineKey, 16);
        for (i = 0; i < 16; i++) sprintf(resKey + i * 2, "%02x", h.offlineKey[i]);
        xor_stream("edcres offline", 14, h.offlineKey, 16);
    }
    if (!out || !outLen || *outLen < srcLen + HEAD_LEN) {
        if (outLen) *outLen = srcLen + HEAD_LEN;
        return OUT_BUFFER_NOT_ENOUGH;
    }
    memcpy(h.magic, "EDCR", 4);
    h.version = 1;
    h.resType = resType;
    h.encType = ENC_TYPE_XOR;
    h.length = srcLen;
    h.keyCheck = key_check(resKey);
    memcpy(out, &h, HEAD_LEN);
    memcpy(out + HEAD_LEN, src, srcLen);
    xor_stream(resKey, KEY_LEN, out + HEAD_LEN, srcLen);
    *outLen = srcLen + HEAD_LEN;
    return OK;
}

/* Checks the header and finds the resource key: from the header offline, else unwrapped. */
static int open_res(const unsigned char *src, int srcLen, const unsigned char *encKey, int encKeyLen,
                    const unsigned char *priKey, int priKeyLen, Head *h, char *resKey)
{
    int r;
    if (!src || srcLen < HEAD_LEN || memcmp(src, "EDCR", 4)) return INVALID_ENCRYPT_FILE;
    memcpy(h, src, HEAD_LEN);
    if (h->version != 1 || h->encType != ENC_TYPE_XOR) return UNSUPPORTED_ENCRYPT_VERSION;
    if (h->length != srcLen - HEAD_LEN) return UNSUPPORTED_FILE_LENGTH;
    if (h->resType == RES_TYPE_OFFLINE) {
        unsigned char k[16];
        int i;
        memcpy(k, h->offlineKey, 16);
        xor_stream("edcres offline", 14, k, 16);
        for (i = 0; i < 16; i++) sprintf(resKey + i * 2, "%02x", k[i]);
    } else if ((r = unwrap_key(encKey, encKeyLen, priKey, priKeyLen, resKey)) != OK) {
        return r;
    }
    return key_check(resKey) == h->keyCheck ? OK : INVALID_RES_KEY;
}

static int decrypt(const unsigned char *src, int srcLen, const char *encKey, const char *priKey,
                   unsigned char *out, int *outLen)
{
    char resKey[KEY_LEN + 1];
    Head h;
    int r = open_res(src, srcLen, (const unsigned char *)encKey, encKey ? (int)strlen(encKey) : 0,
                     (const unsigned char *)priKey, priKey ? (int)strlen(priKey) : 0, &h, resKey);
    if (r != OK) return r;
    if (!out || !outLen || *outLen < h.length) {
        if (outLen) *outLen = (int)h.length;
        return OUT_BUFFER_NOT_ENOUGH;
    }
    memcpy(out, src + HEAD_LEN, h.length);
    xor_stream(resKey, KEY_LEN, out, h.length);
    *outLen = (int)h.length;
    return OK;
}

static char *number(long long v)
{
    char text[24];
    sprintf(text, "%lld", v);
    return strdup(text);
}

static int res_info(const unsigned char *src, int srcLen, const unsigned char *key, int keyLen,
                    const unsigned char *priKey, int priKeyLen, ResInfo *info)
{
    char resKey[KEY_LEN + 1];
    Head h;
    int r = open_res(src, srcLen, key, keyLen, priKey, priKeyLen, &h, resKey);
    if (r != OK || !info) return r;
    info->resType = number(h.resType);
    info->encryptType = number(h.encType);
    info->version = number(h.version);
    info->length = h.length;
    info->fid = strdup(h.fid);
    return OK;
}

/* ---- exports ---- */

EDCAPI int EDCTest(int num) { return num; }

EDCAPI int EDCInit(const char *logCfgPath) { (void)logCfgPath; return OK; }

EDCAPI int EDCFini(void *reserved) { (void)reserved; return OK; }

EDCAPI int GenerateKey(unsigned char *buffer, int *len)
{
    unsigned char raw[KEY_LEN / 2];
    char key[KEY_LEN + 1];
    int i;
    if (!buffer || !len || *len < KEY_LEN) {
        if (len) *len = KEY_LEN;
        return OUT_BUFFER_NOT_ENOUGH;
    }
    random_bytes(raw, sizeof raw);
    for (i = 0; i < KEY_LEN / 2; i++) sprintf(key + i * 2, "%02x", raw[i]);
    memcpy(buffer, key, KEY_LEN);
    *len = KEY_LEN;
    return OK;
}

EDCAPI int GenerateOnlineEncryptFromBuffer(const unsigned char *src, int srcLen, const char *key,
                                           unsigned char *out, int *outLen, const char *fid)
{
    return encrypt(src, srcLen, key, fid, out, outLen, RES_TYPE_ONLINE);
}

EDCAPI int GenerateOnlineEncryptRes(const char *filePath, const char *key, unsigned char *out, int *outLen,
                                    const char *fid)
{
    unsigned char *data;
    int len, r = read_file(filePath, &data, &len);
    if (r != OK) return r;
    r = encrypt(data, len, key, fid, out, outLen, RES_TYPE_ONLINE);
    free(data);
    return r;
}

EDCAPI int GenerateOfflineEncryptBuffer(const unsigned char *src, int srcLen, unsigned char *out, int *outLen)
{
    return encrypt(src, srcLen, NULL, NULL, out, outLen, RES_TYPE_OFFLINE);
}

EDCAPI int GenerateOfflineEncryptRes(const char *filePath, unsigned char *out, int *outLen)
{
    unsigned char *data;
    int len, r = read_file(filePath, &data, &len);
    if (r != OK) return r;
    r = encrypt(data, len, NULL, NULL, out, outLen, RES_TYPE_OFFLINE);
    free(data);
    return r;
}

EDCAPI int DecryptResBuffer(const unsigned char *src, int srcLen, const char *encryptedKey,
                            const char *appPrivateKey, unsigned char *out, int *outLen)
{
    return decrypt(src, srcLen, encryptedKey, appPrivateKey, out, outLen);
}

EDCAPI int DecryptRes(const char *encryptFilePath, const char *encryptedKey, const char *appPrivateKey,
                      unsigned char *out, int *outLen)
{
    unsigned char *data;
    int len, r = read_file(encryptFilePath, &data, &len);
    if (r != OK) return r;
    r = decrypt(data, len, encryptedKey, appPrivateKey, out, outLen);
    free(data);
    return r;
}

EDCAPI int GenerateAppKeyPairFile(const char *privateKeyPath, const char *publicKeyPath)
{
    char pri[64], pub[64];
    FILE *f1 = privateKeyPath ? fopen(privateKeyPath, "wb") : NULL;
    FILE *f2 = publicKeyPath ? fopen(publicKeyPath, "wb") : NULL;
    int r = f1 && f2 ? OK : INVALID_FILE_PATH;
    if (r == OK) {
        make_key_pair(pri, pub);
        fputs(pri, f1);
        fputs(pub, f2);
    }
    if (f1) fclose(f1);
    if (f2) fclose(f2);
    return r;
}

EDCAPI int GenerateAppKeyPair(unsigned char *pri, int *priLen, unsigned char *pub, int *pubLen)
{
    char p1[64], p2[64];
    int n;
    make_key_pair(p1, p2);
    n = (int)strlen(p1);
    if (!pri || !pub || !priLen || !pubLen || *priLen < n || *pubLen < n) {
        if (priLen) *priLen = n;
        if (pubLen) *pubLen = n;
        return OUT_BUFFER_NOT_ENOUGH;
    }
    memcpy(pri, p1, n);
    memcpy(pub, p2, n);
    *priLen = *pubLen = n;
    return OK;
}

EDCAPI int EncryptKey(const unsigned char *key, int keyLen, const unsigned char *pubKey, int pubKeyLen,
                      unsigned char *out, int *outLen)
{
    uint64_t n, e, m;
    int i;
    if (!parse_key(pubKey, pubKeyLen, "EDCPUB:", &n, &e)) return INVALID_PUB_PRI_KEY;
    if (!key || keyLen != KEY_LEN) return INVALID_RES_KEY;
    if (!out || !outLen || *outLen < WRAPPED_LEN) {
        if (outLen) *outLen = WRAPPED_LEN;
        return OUT_BUFFER_NOT_ENOUGH;
    }
    for (i = 0; i < KEY_LEN / 4; i++) {
        char block[17];
        m = (uint64_t)key[i * 4] << 24 | key[i * 4 + 1] << 16 | key[i * 4 + 2] << 8 | key[i * 4 + 3];
        sprintf(block, "%016llx", (unsigned long long)powmod(m, e, n));
        memcpy(out + i * 16, block, 16);
    }
    *outLen = WRAPPED_LEN;
    return OK;
}

EDCAPI int DecryptKey(const unsigned char *encKey, int encKeyLen, const unsigned char *priKey, int priKeyLen,
                      unsigned char *out, int *outLen)
{
    char key[KEY_LEN];
    int r = unwrap_key(encKey, encKeyLen, priKey, priKeyLen, key);
    if (r != OK) return r;
    if (!out || !outLen || *outLen < KEY_LEN) {
        if (outLen) *outLen = KEY_LEN;
        return OUT_BUFFER_NOT_ENOUGH;
    }
    memcpy(out, key, KEY_LEN);
    *outLen = KEY_LEN;
    return OK;
}

EDCAPI int GetResInfoBuffer(const unsigned char *src, int srcLen, const unsigned char *key, int keyLen,
                            const unsigned char *priKey, int priKeyLen, ResInfo *info)
{
    return res_info(src, srcLen, key, keyLen, priKey, priKeyLen, info);
}

EDCAPI int GetResInfo(const char *filePath, const unsigned char *key, int keyLen,
                      const unsigned char *priKey, int priKeyLen, ResInfo *info)
{
    unsigned char *data;
    int len, r = read_file(filePath, &data, &len);
    if (r != OK) return r;
    r = res_info(data, len, key, keyLen, priKey, priKeyLen, info);
    free(data);
    return r;
}
