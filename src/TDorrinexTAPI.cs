namespace APHONELib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This carries the IID of ITDorrinexTAPI, so new TDorrinexTAPI() creates a TDorrinexTAPIClass
    /// that answers both the default interface and its events.
    /// </summary>
    [ComImport, Guid("6ADC8989-AADA-491A-9971-B3E173E77751"), CoClass(typeof(TDorrinexTAPIClass))]
    public interface TDorrinexTAPI : ITDorrinexTAPI, ITDorrinexTAPIEvents_Event
    {
    }
}
