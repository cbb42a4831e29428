namespace APHONELib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This carries the IID of ITTapiComServer, so new TTapiComServer() creates a
    /// TTapiComServerClass that answers both the default interface and its events.
    /// </summary>
    [ComImport, Guid("088E50C0-5CEB-44C2-AC77-281D6A8CA82E"), CoClass(typeof(TTapiComServerClass))]
    public interface TTapiComServer : ITTapiComServer, ITTapiComServerEvents_Event
    {
    }
}
