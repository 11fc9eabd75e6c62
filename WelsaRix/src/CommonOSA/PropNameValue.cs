using System;

namespace CommonOSA
{
    /// <summary>
    /// A property's device sys-name (value) and the key its resource texts start with (displyName).
    /// </summary>
    public class PropNameValue
    {
        public string value;
        public string displyName;

        public PropNameValue(string value, string displyName)
        {
            this.value = value;
            this.displyName = displyName;
        }
    }
}
