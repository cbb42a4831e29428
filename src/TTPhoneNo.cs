namespace APHONELib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This carries the IID of ITTPhoneNo, so new TTPhoneNo() creates a TTPhoneNoClass.
    /// </summary>
    [ComImport, Guid("E96491A3-B2E1-4ACA-B491-65C8D0EA7EFD"), CoClass(typeof(TTPhoneNoClass))]
    public interface TTPhoneNo : ITTPhoneNo
    {
    }
}
