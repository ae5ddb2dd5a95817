/*
 * Exposes one order as a set of get-only display properties, each getter reading from the wrapped
 * order on every access rather than caching a value. The constructor sets the culture and resource
 * manager used by the GlobalizedObject base, then stores the order. The attributes group the
 * properties into the General, Dates, Details and Price categories and give each a resource key
 * for its name and description. IsDirty is fixed to false.
 */
using System;
using System.ComponentModel;
using TelreTia.Common.BusinessObjects;
using System.Globalization;
using TelreTia.Common.Localization;

namespace TelreTia.Common.Editors
{
	internal class OrderExtraInfoProperties : GlobalizedObject
	{
		/// <summary>
		/// The wrapped order, set once in the constructor; every getter dereferences it and its
		/// sub-objects without a null check.
		/// </summary>
		private Order m_Order;

		internal OrderExtraInfoProperties(Order order)
			: base()
		{
			Culture = LocLibrary.CultureInfo;
			ResMan = Properties.Resources.ResourceManager;
			m_Order = order;
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("Number", Description = "Number", Category = "General"), Category("General")]
		public Int32 OrderNumber
		{
			get
			{
				return m_Order.ID;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("DepRunningNo", Description = "DepRunningNo", Category = "General"), Category("General")]
		public Int32 DepRunningNo
		{
			get
			{
				return m_Order.DepRunningNo;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("Department", Description = "Department", Category = "General"), Category("General")]
		public string Department
		{
			get
			{
				// Joins the reference number and the name with " - ", so RefNo 12 and name Sales
				// give "12 - Sales".
				return m_Order.Department.RefNo.ToString() + " - " + m_Order.Department.Name;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("StartTime", Description = "StartTime", Category = "Dates"), Category("Dates")]
		public DateTime StartTime
		{
			get
			{
				return m_Order.S1_Datetime;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("EndTime", Description = "EndTime", Category = "Dates"), Category("Dates")]
		public DateTime EndTime
		{
			get
			{
				return m_Order.S2_Datetime;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("DeliveryDate", Description = "DeliveryDate", Category = "Dates"), Category("Dates")]
		public DateTime DeliveryDate
		{
			get
			{
				return m_Order.DeliveryDate;
			}
		}
				
		[Browsable(true), ReadOnly(false), GlobalizedProperty("Vehicle", Description = "Vehicle", Category = "Details"), Category("Details")]
		public string Vehicle
		{
			get
			{
				// A vehicle still flagged IsNew shows as an empty string instead of its reference
				// number and registration.
				return m_Order.Vehicle.IsNew ? string.Empty : m_Order.Vehicle.RefNo.ToString() + " - " + m_Order.Vehicle.RegNo;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("Client", Description = "Client", Category = "Details"), Category("Details")]
		public string Client
		{
			get
			{
				return m_Order.Client.Name;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("Project", Description = "Project", Category = "Details"), Category("Details")]
		public string Project
		{
			get
			{
				return m_Order.Project.Name;
			}
		}

		public DateTime LastChange
		{
			get
			{
				return m_Order.RecordEdited;
			}
		}

		public string User
		{
			get
			{
				return m_Order.User.Name;
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("TotalNetPrice", Description = "TotalNetPrice", Category = "Price"), Category("Price")]
		public string TotalNetPrice
		{
			get
			{
				// The "###,###,###.00" format always shows two decimals and groups thousands,
				// using the current thread culture because no provider is passed. Under an English
				// culture 1234.5 becomes "1,234.50", and 0.5 becomes ".50" because # drops the
				// leading zero.
				return m_Order.Lines.TotalNetPrice().ToString("###,###,###.00");
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("TotalVAT", Description = "TotalVAT", Category = "Price"), Category("Price")]
		public string TotalVAT
		{
			get
			{
				return m_Order.Lines.TotalVAT().ToString("###,###,###.00");
			}
		}

		[Browsable(true), ReadOnly(false), GlobalizedProperty("Total", Description = "Total", Category = "Price"), Category("Price")]
		public string Total
		{
			get
			{
				return m_Order.Lines.TotalOrder().ToString("###,###,###.00");
			}
		}

		[Browsable(false)]
		public override bool IsDirty
		{
			// Always false, so this view never reports unsaved changes, and Browsable(false) keeps
			// the flag out of the property listing.
			get { return false; }
		}


	}
}
