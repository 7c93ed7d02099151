/*
 * Immutable name/value string pair: both fields are readonly and set only by the constructor,
 * which stores its arguments as given, null included, and exposes them through getter-only
 * properties.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class InterfaceParameter
    {
        readonly string m_name;
        readonly string m_value;

        public InterfaceParameter(string name, string value)
        {
            m_name = name;
            m_value = value;
        }

        public string Name
        {
            get { return m_name; }
        }

        public string Value
        {
            get { return m_value; }
        }
    }
}
