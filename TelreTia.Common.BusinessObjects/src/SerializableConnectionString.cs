/*
 * Holds a connection string's name, provider name and connection text as XML attributes. The
 * property setters throw ArgumentNullException for null, empty or whitespace-only values. The
 * three-argument constructor assigns the fields directly, so it skips those checks.
 */
using System.Xml.Serialization;

namespace TelreTia.Common.BusinessObjects;

/// <summary>
/// Serializable connection string for Xml serialization
/// </summary>
[XmlRoot("ConnectionString", DataType = "TelreTia.Common.BusinessObjects.SerializableConnectionString")]
[System.Serializable]
public class SerializableConnectionString
{
	[XmlIgnore]
	private string _name;
	[XmlIgnore]
	private string _providerName;
	[XmlIgnore]
	private string _connectionString;
	const string _nameSpace = "http://www.vendor.example/";

	/// <summary>
	/// XmlSerializer builds instances through this constructor and then fills them through the
	/// setters, so a blank attribute in the XML makes deserialization fail.
	/// </summary>
	public SerializableConnectionString() { }

	public SerializableConnectionString(string name, string providerName, string connectionString)
	{
		_connectionString = connectionString;
		_name = name;
		_providerName = providerName;
	}

	[XmlAttribute()]
	public string Name
	{
		get { return this._name; }
		set
		{
			// Trim catches whitespace-only values as well, for example "  ".
			if (null == value || value.Trim().Length == 0)
				throw new System.ArgumentNullException("Name");
			this._name = value;
		}
	}

	[XmlAttribute()]
	public string ProviderName
	{
		get { return this._providerName; }
		set
		{
			if (null == value || value.Trim().Length == 0)
				throw new System.ArgumentNullException("ProviderName");
			this._providerName = value;
		}
	}

	[XmlAttribute()]
	public string ConnectionString
	{
		get { return this._connectionString; }
		set
		{
			if (null == value || value.Trim().Length == 0)
				throw new System.ArgumentNullException("ConnectionString");
			this._connectionString = value;
		}
	}
}
