/*
 * Close reasons sit in bits 16 to 19, so CLOSE_ERR_MASK extracts them; for example, 0x50003 &
 * 0xF0000 gives 0x50000, which is CLOSE_ONERROR.
 */
namespace LANRAREL.IO
{
    public enum CloseCode
    {
        None = 0,
        CLOSE_ONRECV = 0x10000,
        CLOSE_ONRESET = 0x20000,
        CLOSE_ONSEND = 0x30000,
        CLOSE_ACTIVE = 0x40000,
        CLOSE_ONERROR = 0x50000,
        CLOSE_TIMEOUT = 0x60000,
        CLOSE_EXPIRE = 0x70000,
        CLOSE_EXCEPTION = 0x80000,
        CLOSE_ERR_MASK = 0xF0000,
    }
}
