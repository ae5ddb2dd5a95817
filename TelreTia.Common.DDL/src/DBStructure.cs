/*
 * Declares DBStructure, which holds no state and nests three private classes, each with only an
 * empty parameterless constructor.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.DDL
{
	public class DBStructure
	{
		public DBStructure()
		{
		}
		/// <summary>
		/// Being private, these nested classes can be created only from code inside DBStructure.
		/// </summary>
		private class OrdersDataTable
		{
			public OrdersDataTable()
			{
			}
		}
		private class DepartmentProjectRestrictionsDataTable
		{
			public DepartmentProjectRestrictionsDataTable()
			{
			}
		}
		private class ClientsProjectsPriceListsDataTable
		{
			public ClientsProjectsPriceListsDataTable()
			{
			}
		}
	}
}
