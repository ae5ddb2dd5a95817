/*
 * Abstract base that orders instances by Name with culture-aware string.CompareTo and serializes
 * Name as an XML attribute. The comparison is reachable only through IComparable<T>.
 */
using TelreTia.Common;
using System;
using System.Xml.Serialization;

namespace TelreTia.Common
{
    [Serializable]
    public abstract class NamedClass<T> : IComparable<T>, INamed where T : INamed
    {
        [XmlAttribute]
        public abstract string Name { get; set; }

        int IComparable<T>.CompareTo(T other)
        {
            return Name.CompareTo(other.Name);
        }
    }
}
