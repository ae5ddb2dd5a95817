/*
 * SOAP client proxy for the business-object web service. Each method packs its arguments into an
 * object array in the order the service expects, calls the inherited Invoke under the web method's
 * name, and casts the first returned value to the result type. Data calls carry a connection name
 * with a query, while image calls move pictures as byte arrays by name. The endpoint is the
 * inherited Url, which this class does not set, so callers must set it before any call.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TelreTia.Common.DBEngine.WEBBO
{
	/// <summary>
	/// Client proxy of the TelreTia business-object web service (the web data path of Engine)
	/// </summary>
	[WebServiceBinding(Name = "BusinessObjectSoap", Namespace = "http://tempuri.org/")]
	public class BusinessObject : SoapHttpClientProtocol
	{
		/// <summary>
		/// The action string and the name passed to Invoke must name the same web method on the
		/// service.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/GetData")]
		public DataSet GetData(string connectionName, string query)
		{
			return (DataSet)Invoke("GetData", new object[] { connectionName, query })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/Execute")]
		public void Execute(string connectionName, string query)
		{
			Invoke("Execute", new object[] { connectionName, query });
		}

		[SoapDocumentMethod("http://tempuri.org/SetData")]
		public int SetData(string connectionName, string query, DataSet parameters)
		{
			return (int)Invoke("SetData", new object[] { connectionName, query, parameters })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/SaveImageFromBytes")]
		public void SaveImageFromBytes(byte[] imageAsBytes, string imageName)
		{
			Invoke("SaveImageFromBytes", new object[] { imageAsBytes, imageName });
		}

		[SoapDocumentMethod("http://tempuri.org/GetBytesFromImage")]
		public byte[] GetBytesFromImage(string imageName)
		{
			return (byte[])Invoke("GetBytesFromImage", new object[] { imageName })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/ImageExists")]
		public bool ImageExists(string imageName)
		{
			return (bool)Invoke("ImageExists", new object[] { imageName })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetMissingPicturesList")]
		public string GetMissingPicturesList(string connectionName, int departmentID, string existingPictures)
		{
			return (string)Invoke("GetMissingPicturesList", new object[] { connectionName, departmentID, existingPictures })[0];
		}
	}
}
