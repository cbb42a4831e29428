namespace APHONELib.Stubs
{
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Stand-in for the component's number formatter, created for TTPhoneNoClass and
    /// TTPhoneNo2Class: numbers are read and dialled from a location whose country code is 49 until
    /// Initialize reads CountryCode= from an ini file.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class PhoneNumbers : ITTPhoneNo, ITTPhoneNo2
    {
        private const string CountryCodeKey = "CountryCode=";
        private string countryCode = "49";

        public void Initialize(string bstrIniFile)
        {
            if (!File.Exists(bstrIniFile))
                return;
            foreach (string line in File.ReadAllLines(bstrIniFile))
            {
                if (line.StartsWith(CountryCodeKey))
                    this.countryCode = line.Substring(CountryCodeKey.Length).Trim();
            }
        }

        /// <summary>
        /// Keeps the digits and a leading '+'; a leading 00 becomes '+', and a leading single 0 '+'
        /// and the country code.
        /// </summary>
        public string GetCanonical(string bstrNumber)
        {
            string digits = new string(bstrNumber.Where(char.IsDigit).ToArray());
            if (bstrNumber.TrimStart().StartsWith("+"))
                return "+" + digits;
            if (digits.StartsWith("00"))
                return "+" + digits.Substring(2);
            if (digits.StartsWith("0"))
                return "+" + this.countryCode + digits.Substring(1);
            return digits;
        }

        /// <summary>
        /// The canonical number as it is dialled from the location: the own country code becomes 0,
        /// another country's '+' becomes 00.
        /// </summary>
        public string GetInternalFormat(string bstrNumber)
        {
            string canonical = this.GetCanonical(bstrNumber);
            if (canonical.StartsWith("+" + this.countryCode))
                return "0" + canonical.Substring(this.countryCode.Length + 1);
            return canonical.StartsWith("+") ? "00" + canonical.Substring(1) : canonical;
        }
    }
}
