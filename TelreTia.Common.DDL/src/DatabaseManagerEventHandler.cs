using System.Resources;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.DDL
{
	/// <summary>
	/// Event delegate for database manager events.
	/// </summary>
	public delegate void DatabaseManagerEventHandler(object sender, DatabaseManagerEventArgs e);
}
