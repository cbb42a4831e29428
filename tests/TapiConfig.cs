namespace APHONELib.Tests
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A configuration object, which a program hands to the component as IDispatch.
    /// </summary>
    [ComVisible(true)]
    public class TapiConfig
    {
    }
}
