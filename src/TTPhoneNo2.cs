namespace APHONELib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This carries the IID of ITTPhoneNo2, so new TTPhoneNo2() creates a TTPhoneNo2Class.
    /// </summary>
    [ComImport, Guid("13BE6D2C-3C2C-46DC-BF68-63C576BAAA5C"), CoClass(typeof(TTPhoneNo2Class))]
    public interface TTPhoneNo2 : ITTPhoneNo2
    {
    }
}
