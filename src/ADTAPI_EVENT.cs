/*
 * Codes that both event interfaces' Event methods deliver with a number string.
 */
namespace APHONELib
{
    public enum ADTAPI_EVENT
    {
        AT_CONNECTED = 2,
        AT_DISCONNECTED = 4,
        AT_NEWCALL = 1,
        AT_NUMBERCHANGED = 6
    }
}
