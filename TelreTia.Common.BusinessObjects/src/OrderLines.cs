/*
 * Loads, holds and saves the order lines of an order and derives weights, prices, VAT, dates and
 * closing checks from them. ReadCollection fills TableValue, either through a SQL adapter on the
 * shared engine connection or through a web service that takes the encrypted SQL, and turns each
 * row into an OrderLine keyed "k" plus its ID. AddLine gives unsaved lines negative keys, and
 * WriteCollection saves or deletes every line inside one engine transaction. The totals read
 * global BOLibrary settings and branch on whether the current application is the weighing system.
 * TotalOrder also applies a minimum charge and currency rounding, and writes the Order's
 * MinimumCharge as a side effect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TelreTia.Common.DBEngine;
using System.Linq;

namespace TelreTia.Common.BusinessObjects

{
	/// <summary>
	/// Elements are keyed "k" plus the line ID, or "k" plus a negative fake ID for lines not yet
	/// saved, so GetNextWheighingNo and the lookup methods work on weighing numbers rather than
	/// keys.
	/// </summary>
	public class OrderLines: GenericCollection
	{
		#region Instance variables

		private const string m_TableName = "OrderLines";
		/// <summary>
		/// Seed for fake keys: AddLine increments it before use, so the first unsaved line gets
		/// -999998, the next -999997, and so on. These negative keys cannot clash with the keys of
		/// saved lines that have positive IDs.
		/// </summary>
		private int m_NewKeyID = -999999;
		/// <summary>
		/// Shared by the recursive retries in ReadCollection and reset to 0 on success or when the
		/// retries run out.
		/// </summary>
		private int m_RetriesCount = 0;
		/// <summary>
		/// RoundToCurrency parses BOLibrary.RoundUpDecimals as a number into this enum, so the
		/// member order is significant: 0 Dollar, 1 Dime, 2 Cent, 3 Nickel, 4 Quarter, 5
		/// HalfDollar.
		/// </summary>
		private enum RoundToCurrencyType
		{
			Dollar,
			Dime,
			Cent,
			Nickel,
			Quarter,
			HalfDollar
		}
		#endregion

		#region Constructors

		public OrderLines(): base(m_TableName) 
		{
			// With empty criteria, ReadCollection adds no WHERE clause and reads every row of the
			// table.
			base.Criteria = String.Empty;
		}

		#endregion
		#region Methods and indexers

		public override void ReadCollection()
		{
			try
			{
				OrderLine orderLine;
				// Criteria is placed into the SQL text as it stands, so it must be a valid SQL
				// condition.
				string criteria = base.Criteria.Length == 0 ? String.Empty : " WHERE " + base.Criteria;
				string sqlStatement = "SELECT * FROM " + m_TableName + criteria + " ORDER BY ID";
				
				// With no web service address, the adapter reads through the engine's own
				// connection and joins any open transaction, so rows written earlier in that
				// transaction are visible.
				if(String.IsNullOrEmpty(Engine.WebServiceAddrress))
				{
					SqlDataAdapter dataAdapter = new SqlDataAdapter();
					dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand(sqlStatement, Engine.DBConnection);
					if (Engine.TransactionInProgress)
						dataAdapter.SelectCommand.Transaction = Engine.Transaction;
					dataAdapter.Fill(this.TableValue);
				}
				else
				{
					try	
					{
						this.TableValue = DBAccess.WEBBO.GetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(sqlStatement)).Tables[0];
					}
					catch(Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
				
				// Clear runs before the loop that re-adds elements, so a repeated read starts from
				// an empty collection and does not add the same keys again.
				this.Clear();
				Engine.LogDBEngineActivity("Collection from table: " + m_TableName + " was succesfully read");

				foreach (DataRow dataRow in TableValue.Rows)
				{
					orderLine = new OrderLine();
					PersistentObject persistentLine = orderLine;
					persistentLine.LoadFromDataRow(dataRow);
					// The line is loaded through its PersistentObject view, and its ID becomes the
					// key, so one row maps to one key.
					Elements.Add("k" + persistentLine.ID.ToString(), orderLine);
				}

				m_RetriesCount = 0;
			}
			catch(Exception ex)
			{
				// Any failure is retried up to three times, 200 ms apart, by calling
				// ReadCollection again; the finally block closes the connection at each level. On
				// the fourth failure the counter is reset, any transaction is rolled back and the
				// exception is rethrown.
				if(m_RetriesCount < 3)
				{
					System.Threading.Thread.Sleep(200);
					m_RetriesCount ++;
					this.ReadCollection();
				}
				else
				{
					m_RetriesCount = 0;
					Engine.RollbackTransaction();
					throw ex;
				}
			}
			finally
			{
				Engine.CloseConnection();
			}
		}

		/// <summary>
		/// Every line is saved or deleted inside one engine transaction; any exception rolls back
		/// all of them and is rethrown.
		/// </summary>
		public override void WriteCollection()
		{
			try
			{
				Engine.BeginTransaction();

				foreach(PersistentObject objOrderLine in Elements.Values)
				{
					// A deleted line is removed together with its media only when TypeOfWeighing
					// is not 8. A deleted line of type 8 falls through to the write branch.
					if(objOrderLine.IsDeleted && objOrderLine["TypeOfWeighing"].ValueAsInt32() != 8)
					{
						((OrderLine)objOrderLine).Media.DeleteCollection(true);
						objOrderLine.Delete(true);
					}
					else
					{
						// Changes are captured before Write, because Write may reset the state
						// they are compared against. The log is written only when Write returns
						// true.
						ChangeLog objLog = BOLibrary.GetObjectChanges(objOrderLine);
						if(objOrderLine.Write())
							if(objLog != null)
								objLog.Write();
					}
				}

				Engine.CommitTransaction();
			}
			catch(Exception ex)
			{
				Engine.RollbackTransaction();
				throw ex;
			}
			finally
			{
				Engine.CloseConnection();
			}
		}

		public new OrderLine this[object key]
		{
			get { return (OrderLine)base[key]; }
			set { base[key] = value; }
		}

		public new OrderLine this[int index]
		{
			get { return (OrderLine)base[index]; }
			set { base[index] = value; }
		}

		/// <summary>
		/// Blocked so that every insert goes through AddLine and receives a key.
		/// </summary>
		public override int Add(object value)
		{
			throw new Exception("Use AddLine method to add line in collection!");
		}

		/// <summary>
		/// A line with ID 0 is stored under a new fake key, and that key is also set as its FakeID;
		/// other lines use their ID. The value returned is value.ID, read after FakeID is set.
		/// </summary>
		public int AddLine(OrderLine value)
		{
			int newKey = value.ID;

			if(newKey == 0)
			{
				m_NewKeyID ++;
				value.FakeID = m_NewKeyID;
				Elements.Add("k" + m_NewKeyID.ToString(), value);
			}
			else
				Elements.Add("k" + newKey.ToString(), value);

			return value.ID;
		}

		/// <summary>
		/// Removes by the key built from FakeID, which matches the key AddLine gives lines added
		/// with ID 0.
		/// </summary>
		public void RemoveLine(OrderLine orderLine)
		{
			Remove("k" + orderLine.FakeID.ToString());
		}
		
		public void ReadByOrder(int orderID)
		{
			Criteria = "OrderID = " + orderID.ToString();
			OrderBy = "WheighingNo";
			ReadCollection();
		}



		public override int Count
		{
			get {	return Elements.Count;	}
		}

		/// <summary>
		/// Counts lines not flagged deleted; Count includes them.
		/// </summary>
		public int CountNotDeleted
		{
			get 
			{ 
				int notDeleted = 0;

				foreach(OrderLine line in Elements.Values)
				{
					if(!line.IsDeleted)
						notDeleted++;
				}

				return notDeleted;
			}
		}

		/// <summary>
		/// A line counts only when it is not deleted and its ContainerID is nonzero.
		/// </summary>
		public int CountNotDeletedWithContainers
		{
			get 
			{ 
				int notDeleted = 0;

				foreach(OrderLine line in Elements.Values)
				{
					if(!line.IsDeleted && line["ContainerID"].ValueAsInt32() != 0)
						notDeleted++;
				}

				return notDeleted;
			}
		}
		
		public override string ToString()
		{
			// For example, 1 gives "1 line" and 3 gives "3 lines".
			return Elements.Count.ToString() + (Elements.Count == 1 ? " line" : " lines") ;
		}
		
		public int GetNextWheighingNo()
		{
			int nextNum = 0;

			if(this.Count > 0)
			{
				foreach(OrderLine line in this)
					if(!line.IsDeleted & line.WheighingNo > nextNum)
						nextNum = line.WheighingNo;
			}

			return nextNum = nextNum + 1;
		}

		/// <summary>
		/// Sums Net times the discounted product price over the non-deleted lines of one weighing.
		/// </summary>
		public decimal TotalOnWheighing(int wheighingNo)
		{
			decimal lineTotal = 0;

			foreach(OrderLine line in this)
			{
				if(line.WheighingNo == wheighingNo)
				{
					lineTotal += line.IsDeleted ? 0 : (line.Net * line.ProductDiscountedPrice());
				}
			}

			return lineTotal;
		}

		/// <summary>
		/// The weighing system sums each line's rounded net price; other applications sum the
		/// unrounded TotalNetPrice.
		/// </summary>
		public decimal TotalOnCategory(ProductCategory category)
		{
			decimal total = 0;

			if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
			{
				foreach (OrderLine line in this)
				{
					if(line.Category == category)
						total += line.IsDeleted ? 0 : line.RoundedTotalNetPrice();
				}
			}
			else
			{
				foreach(OrderLine line in this)
				{
					if(line.Category == category)
						total += line.IsDeleted ? 0 : line.TotalNetPrice();
				}
			}
			return total;
		}

		public decimal TotalCostPrice()
		{
			decimal total = 0;
			foreach(OrderLine line in this)
			{
				if(line.Category != ProductCategory.None)
					total += line.IsDeleted ? 0 : line.CostPrice;
			}
			return total;
		}

		public decimal TransportCostPrice()
		{
			decimal total = 0;
			foreach(OrderLine line in this)
			{
				// Like TotalCostPrice, but only lines whose CalcFormula is 100 are counted.
				if(line.Category != ProductCategory.None && line.CalcFormula == 100)
					total += line.IsDeleted ? 0 : line.CostPrice;
			}

			return total;
		}

		/// <summary>
		/// Lines of category None, and of any category other than these three, are left out of the
		/// sum.
		/// </summary>
		public decimal TotalNetPrice()
		{
			return   TotalOnCategory(ProductCategory.Product) +
				TotalOnCategory(ProductCategory.Transport) + 
				TotalOnCategory(ProductCategory.Service);
		}

		/// <summary>
		/// In the weighing system with document-level rounding, the per-line VAT amounts are summed
		/// and rounded once to 2 decimals, half away from zero, so 1.005 becomes 1.01. Otherwise
		/// each line's already rounded VAT is summed without further rounding.
		/// </summary>
		public decimal TotalVAT()
		{
			decimal totalTVA = 0;
			
			if(BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
			{
				if(BOLibrary.UseDocumentLevelRounding)
				{
					foreach(OrderLine line in this)
						totalTVA += line.IsDeleted ? 0 : line.DocumentRoundedTotalVAT();
					totalTVA = Math.Round(totalTVA, 2, MidpointRounding.AwayFromZero);
				}
				else
				{
					foreach(OrderLine line in this)
						totalTVA += line.IsDeleted ? 0 : line.LineRoundedTotalVAT();
				}
			}
			else
			{
				foreach(OrderLine line in this)
					totalTVA += line.IsDeleted ? 0 : line.TotalVAT();
			}

			return totalTVA ;
		}

		/// <summary>
		/// Same rounding rules as TotalVAT, limited to the lines of one category.
		/// </summary>
		public decimal TotalVATOnCategory(ProductCategory category)
		{
			decimal totalTVA = 0;
			
			if(BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
			{
				if(BOLibrary.UseDocumentLevelRounding)
				{
					foreach(OrderLine line in this)
					{
						if(line.Category == category)
							totalTVA += line.IsDeleted ? 0 : line.DocumentRoundedTotalVAT();
					}
					totalTVA = Math.Round(totalTVA, 2, MidpointRounding.AwayFromZero);
				}
				else
				{
					foreach(OrderLine line in this)
					{
						if(line.Category == category)
							totalTVA += line.IsDeleted ? 0 : line.LineRoundedTotalVAT();
					}
				}
			}
			else
			{
				foreach(OrderLine line in this)
				{
					if(line.Category == category)
						totalTVA += line.IsDeleted ? 0 : line.TotalVAT();
				}
			}

			return totalTVA;
		}

		/// <summary>
		/// The Order is taken from the first line, so all lines are assumed to share it. Deleted
		/// lines add nothing to the sum.
		/// </summary>
		public decimal TotalOrder()
		{
			if (Count == 0)
				return 0;

			decimal totalPrice = 0;
			Order order = this[0].Order;

			foreach(OrderLine line in this)
				totalPrice += line.IsDeleted ? 0 : line.TotalPrice();

			if (BOLibrary.UseDocumentLevelRounding)
				totalPrice = Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);


			// When the minimum applies, order.MinimumCharge is overwritten on every call. With a
			// minimum of 25 and a sum of 18.40, it becomes 25 and 25.00 is returned before
			// currency rounding.
			if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
			{
				if (UseMinOrder(order))
				{
					// When ExcludeFromMinimumTicketCharge is set for the department, a zero total
					// is not raised to the minimum. Without it, a total of 0 is also charged the
					// minimum.
					if (Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeFromMinimumTicketCharge", false, null, this[0].Order.Department, null).Value))
					{
						if (BOLibrary.OrderMinCharge > 0 && totalPrice <= BOLibrary.OrderMinCharge && totalPrice > 0)
							order.MinimumCharge = BOLibrary.OrderMinCharge;
						else
							order.MinimumCharge = 0;
					}
					else
					{
						if (BOLibrary.OrderMinCharge > 0 && totalPrice <= BOLibrary.OrderMinCharge)
							order.MinimumCharge = BOLibrary.OrderMinCharge;
						else
							order.MinimumCharge = 0;
					}
					if (order.MinimumCharge > 0)
						return Math.Round(order.MinimumCharge, 2, MidpointRounding.AwayFromZero);
				}
			}

			if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
			{
				return RoundToCurrency(order, totalPrice);
			}
			// Outside the weighing system, RoundUpDecimals is a plain count of decimals and
			// applies only to orders with Payment set; other orders round to 2 decimals.
			return order != null && order.Payment ? Math.Round(totalPrice, BOLibrary.RoundUpDecimals, MidpointRounding.AwayFromZero) : 
				Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);

		}

        /// <summary>
        /// Walks the order's PriceStructure in sequence. It returns true if OrderMinimum comes
        /// before any entry used as a line's PricingMethod, and false if a line matches an earlier
        /// entry. For example, with [A, OrderMinimum], any line priced by A gives false. The result
        /// is always false when OrderMinCharge is not positive.
        /// </summary>
        private bool UseMinOrder(Order order)
        {
            if(BOLibrary.OrderMinCharge > 0)
            {
                for (int iCont = 0; iCont < order.PriceStructure.Length; iCont++)
                {
                    if (order.PriceStructure[iCont] == PricingMethod.OrderMinimum) return true;
                    foreach (OrderLine line in this)
                    {
                        if (line.PricingMethod == order.PriceStructure[iCont]) return false;
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// RoundUpDecimals is read here as an enum code: 0, 1 and 2 match 0, 1 and 2 decimals,
		/// while 3, 4 and 5 mean nickel, quarter and half dollar. With RoundCashOnly set, this
		/// rounding applies only when order.Payment is set; other totals round to 2 decimals.
		/// </summary>
		private decimal RoundToCurrency(Order order, decimal totalPrice)
		{
			object oItemType;

			// Enum.Parse accepts any numeric string, so a code outside 0 to 5 gives an enum value
			// with no matching case. That value goes through default and is then used as a decimal
			// count.
			object i = Enum.Parse(typeof(RoundToCurrencyType), 
                BOLibrary.RoundUpDecimals.ToString());
			oItemType  = i;
			
			// Use a Switch Statement to do the math.

			if(oItemType is RoundToCurrencyType)
			{
				switch((RoundToCurrencyType) oItemType)
				{
					case RoundToCurrencyType.Dollar:
						if (BOLibrary.RoundCashOnly)
							return order != null && order.Payment ? Math.Round(totalPrice, 0, MidpointRounding.AwayFromZero) : Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
						else
							return Math.Round(totalPrice, 0, MidpointRounding.AwayFromZero);
					case RoundToCurrencyType.Dime:
						if (BOLibrary.RoundCashOnly)
							return order != null && order.Payment ? Math.Round(totalPrice, 1, MidpointRounding.AwayFromZero) : Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
						else
							return Math.Round(totalPrice, 1, MidpointRounding.AwayFromZero);
					case RoundToCurrencyType.Cent:
						if (BOLibrary.RoundCashOnly)
							return order != null && order.Payment ? Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero) : Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
						else
							return Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
					// Rounds to 0.05 by scaling by 20: 12.37 × 20 = 247.4 → 247 → 12.35, and 12.38
					// → 247.6 → 248 → 12.40.
					case RoundToCurrencyType.Nickel:
						if (BOLibrary.RoundCashOnly)
							return order != null && order.Payment ? Math.Round(totalPrice * 20, MidpointRounding.AwayFromZero)/20 : Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
						else
							return Math.Round(totalPrice * 20, MidpointRounding.AwayFromZero)/20;
					// Rounds to 0.25 by scaling by 4: 12.38 × 4 = 49.52 → 50 → 12.50.
					case RoundToCurrencyType.Quarter:
						if (BOLibrary.RoundCashOnly)
							return order != null && order.Payment ? Math.Round(totalPrice * 4, MidpointRounding.AwayFromZero)/4 : Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
						else
							return Math.Round(totalPrice * 4, MidpointRounding.AwayFromZero)/4;
					// Rounds to 0.50 by scaling by 2: 12.30 × 2 = 24.6 → 25 → 12.50.
					case RoundToCurrencyType.HalfDollar:
						if (BOLibrary.RoundCashOnly)
							return order != null && order.Payment ? Math.Round(totalPrice * 2, MidpointRounding.AwayFromZero)/2 : Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
						else
							return Math.Round(totalPrice * 2, MidpointRounding.AwayFromZero)/2;
					default:
						break;
				}
			}
            if (BOLibrary.RoundCashOnly)
                return order != null && order.Payment ? Math.Round(totalPrice, BOLibrary.RoundUpDecimals, MidpointRounding.AwayFromZero) : Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
			return Math.Round(totalPrice, BOLibrary.RoundUpDecimals, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Plain sum of the TotalPrice of non-deleted lines, with no minimum charge and no
		/// rounding.
		/// </summary>
		public decimal TotalOrderNotRounded()
		{
			decimal totalPrice = 0;

			foreach(OrderLine line in this)
				totalPrice += line.IsDeleted ? 0 : line.TotalPrice();
			
			return totalPrice;
		}

		public decimal TotalNet()
		{
			decimal total = 0;

			foreach(OrderLine line in this)
				total += line.IsDeleted ? 0 : line.Net;

			return total;
		}

		public decimal TotalBrut()
		{
			decimal total = 0;

			foreach(OrderLine line in this)
				total += line.IsDeleted ? 0 : line.Brut;

			return total;
		}

		/// <summary>
		/// Matches on the CustomerID field and, unlike TotalBrut(), includes lines flagged deleted.
		/// </summary>
		public decimal TotalBrut(Client client)
		{
			decimal total = 0;

			foreach(OrderLine line in this)
				if(line["CustomerID"].ValueAsInt32() == client.ID)
					total += line.Brut;

			return total;
		}

		/// <summary>
		/// Filters on the product's category, not the line's own Category.
		/// </summary>
		public decimal TotalNet(ProductCategory productCategory)
		{
			decimal total = 0;

			foreach(OrderLine line in this)
				total += (line.IsDeleted || line.Product.Category != productCategory) ? 0 : line.Net;

			return total;
		}

		/// <summary>
		/// Matches on the CustomerID field and includes lines flagged deleted.
		/// </summary>
		public decimal TotalNet(Client client)
		{
			decimal total = 0;

			foreach(OrderLine line in this)
				if(line["CustomerID"].ValueAsInt32() == client.ID)
					total += line.Net;

			return total;
		}

		public decimal TotalNet(int weighingNo)
		{
			decimal totalNet = 0;

			foreach(OrderLine line in this)
			{
				if(line.WheighingNo == weighingNo)
					totalNet += line.IsDeleted ? 0 : line.Net;
			}

			return totalNet;
		}

		/// <summary>
		/// Only non-deleted lines whose product unit is not of the weight category add their M3stk.
		/// </summary>
		public decimal TotalM3stk()
		{
			decimal total = 0;

			foreach(OrderLine line in this)
				total += (line.IsDeleted | line.Product.Unit.Category == (int)UnitCategory.Weight) ? 0 : line.M3stk;

			return total;
		}

		/// <summary>
		/// The result does not depend on the order in which lines are visited, because only a
		/// higher weighing number below the limit replaces the kept value. For example, with
		/// Product weighings 1, 2 and 3 and weighingNo 0, the limit is 4 and weighing 3's S2_Weight
		/// is returned.
		/// </summary>
		public decimal GetPreviousWeight(int weighingNo)
		{
			/*get the number of the weighing before the last one done (Net or Container)*/
			int previousWeight = weighingNo == 0 ? GetNextWheighingNo() : weighingNo;

			/*first weighing doesn't have any previous*/
			if(previousWeight == 1)
				return 0.0M;

			int prevLineNo = 0;
			decimal rez = 0.0M;

			foreach(OrderLine line in this)
			{
				// Keeps S2_Weight from the latest line below previousWeight whose category is Product.
				if(!line.IsDeleted && line.Category == ProductCategory.Product && line.WheighingNo > prevLineNo && line.WheighingNo < previousWeight)
				{
					rez = line.S2_Weight;
					prevLineNo = line.WheighingNo;
				}
			}
			return rez;
		}

		public decimal GetPreviousWeight()
		{
			return GetPreviousWeight(0);
		}

		public OrderLine GetPreviousOrderLine(ProductCategory category, OrderLine currentLine)
		{
			// The first match in iteration order wins, and null is returned when none matches.
			foreach(OrderLine line in this)
			{
				// Returns the first line with category Product, either from the weighing just before
				// this one, or from the same weighing when the current line is not category Product.
				if(line.Category == ProductCategory.Product && line.WheighingNo == currentLine.WheighingNo - 1)
					return line;
				if(line.Category == ProductCategory.Product && currentLine.Category != ProductCategory.Product && line.WheighingNo == currentLine.WheighingNo)
					return line;
			}

			return null;
		}

		/// <summary>
		/// Never returns null: with no Product line, a new empty OrderLine is returned.
		/// </summary>
		public OrderLine GetNonTransportFirstLine()
		{
			foreach(OrderLine line in this)
				if(line.Category == ProductCategory.Product)
					return line;

			return new OrderLine();
		}

		/// <summary>
		/// Returns false at the first non-deleted line that breaks an enabled rule. The
		/// description, product group and image rules apply only when both the product and the
		/// order's supplier are exportable.
		/// </summary>
		public bool ValidToClose()
		{
			try
			{
				foreach(OrderLine line in this)
				{
					if(line.IsDeleted) continue;
					if(line.Product.Name == String.Empty & BOLibrary.ProductRequired) 
						return false;
					if(line.Notes == String.Empty & BOLibrary.ProductDescRequired & line.Product.Exportable & line.Order.Supplier.Exportable) 
						return false;
					if((line.Product.ProductGroup.ID == 1 || line.Product.ProductGroup.ID == 0) & BOLibrary.ProductGroupRequired & line.Product.Exportable & line.Order.Supplier.Exportable) 
						return false;
					if(line.Media.Count == 0 & BOLibrary.ProductImageRequired & line.Product.Exportable & line.Order.Supplier.Exportable) 
						return false;
					// Lines counted by a unit, or with a product category, need a nonzero M3stk
					// unless the calc formula is 204 or 104 or zero entries are allowed. Other
					// lines need both weighing timestamps.
					if(line.Product.Unit.Category > (int)ProductCategory.None | line.Product.Unit2.Category > (int)ProductCategory.None || line.Product.Category > ProductCategory.None)
					{
						if (line.Product.CalcFormulaId != 204 && line.Product.CalcFormulaId != 104 && line.M3stk == 0 && !BOLibrary.AllowZeroEntryForCountProducts)
							return false;

						// For formulas 204 and 104 in the weighing system, the order's own Lines
						// must contain at least one product of category Product.
						if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem && (line.Product.CalcFormulaId == 204 || line.Product.CalcFormulaId == 104))
						{
							bool productFound = false;
							foreach (OrderLine orderLine in line.Order.Lines)
							{
								if (orderLine.Product.Category == ProductCategory.Product)
									productFound = true;
							}
							if (!productFound)
								return false;

						}
						else if(line.Product.PriceOnSecondUnit && 
							(line.S1_Datetime == DateTime.MinValue || line.S2_Datetime == DateTime.MinValue))
							return false;
					}
					else
					{
						// A weighed line with a quantity while ChooseUnit is on skips its own
						// remaining checks, and the following lines are still checked.
						if(BOLibrary.ChooseUnit && line.M3stk > 0)
							continue;

						if(line.S1_Datetime == DateTime.MinValue || line.S2_Datetime == DateTime.MinValue)
							return false;
					}
					// Applies after either branch: a line whose two units are both of category
					// None fails when S1_Weight is not below S2_Weight.
					if(BOLibrary.GrossLargerThanTare)
					{
						//Zero value is allowed for 'Unit' products
						if(line.S1_Weight >= line.S2_Weight && (line.Product.Unit.Category == (int)ProductCategory.None && line.Product.Unit2.Category == (int)ProductCategory.None))
							return false;
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return true;
		}

		public bool HaveLinesWithNoProduct
		{
			get
			{
				foreach(OrderLine line in this)
				{
					if(!line.IsDeleted && line.Product.IsNew)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Stops at the first line whose first two assays, both live and both finished, differ in
		/// Tara by more than LabMaxTrayWeightDev (default 0.2, converted by WeightLabToDefaultMU).
		/// Both assays are marked invalid and false is returned. For example, taras of 1.50 and
		/// 1.75 differ by 0.25, which exceeds 0.2.
		/// </summary>
		public bool HaveValidLinesAssay
		{
			get
			{
				decimal maxTaraDev;
				// Read outside the try, so a setting that does not parse as a decimal throws to
				// the caller.
				maxTaraDev = Decimal.Parse(DBAccess.GetAppSetting("LabMaxTrayWeightDev", 0.2).Value);
				try
				{
					foreach(OrderLine line in this)
					{
						if(!(line.LinesAssay[0] as OrderLineAssay).IsDeleted &!(line.LinesAssay[1] as OrderLineAssay).IsDeleted
							&& (line.LinesAssay[0] as OrderLineAssay).S2_Datetime != DateTime.MinValue 
							&& (line.LinesAssay[1] as OrderLineAssay).S2_Datetime != DateTime.MinValue
							&& Math.Abs((line.LinesAssay[0] as OrderLineAssay).Tara - (line.LinesAssay[1] as OrderLineAssay).Tara) > BOLibrary.WeightLabToDefaultMU(maxTaraDev))
						{
							(line.LinesAssay[0] as OrderLineAssay).IsValid = false;
							(line.LinesAssay[1] as OrderLineAssay).IsValid = false;
							return false;
						}
					}
				}
				// keep it here ... line.LinesAssay[0] - might have a problem casting it to OrderLineAssay 
				// if is not assigned to a valid object
				catch {}

				return true;
			}
		}

		/// <summary>
		/// Fails for a weighed line, with unit category None, when the gap between the two weights
		/// is smaller than its AdjustmentWeight and negative nets are not allowed. For example,
		/// 1000 and 400 leave 600, so an adjustment of 700 fails.
		/// </summary>
		public bool HaveValidCorrections
		{
			get
			{
				foreach(OrderLine line in this)
				{
					if(line.Product.Unit.Category == (int)ProductCategory.None && 
						Math.Abs(line.S1_Weight - line.S2_Weight) < line.AdjustmentWeight &&
						!BOLibrary.AllowNegativeNetWeights)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Same test as HaveValidLinesAssay, but both assays are flagged deleted and the scan
		/// continues. An exception stops the scan silently.
		/// </summary>
		public void DeleteInvalidLinesAssay()
		{
			decimal maxTaraDev;
			maxTaraDev = Decimal.Parse(DBAccess.GetAppSetting("LabMaxTrayWeightDev", 0.2).Value);
			try
			{
				foreach(OrderLine line in this)
				{
					if(!(line.LinesAssay[0] as OrderLineAssay).IsDeleted &!(line.LinesAssay[1] as OrderLineAssay).IsDeleted
						&& (line.LinesAssay[0] as OrderLineAssay).S2_Datetime != DateTime.MinValue 
						&& (line.LinesAssay[1] as OrderLineAssay).S2_Datetime != DateTime.MinValue
						&& Math.Abs((line.LinesAssay[0] as OrderLineAssay).Tara - (line.LinesAssay[1] as OrderLineAssay).Tara) > BOLibrary.WeightLabToDefaultMU(maxTaraDev))
					{
						(line.LinesAssay[0] as OrderLineAssay).IsDeleted = true;
						(line.LinesAssay[1] as OrderLineAssay).IsDeleted = true;
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Counts lines whose Client has the same ID, including lines flagged deleted.
		/// </summary>
		public int TotalLinesOnCustomer(Client client)
		{
			int total = 0;
			foreach(OrderLine line in this)
				if(line.Client.ID == client.ID)
					total ++;

			return total;
		}
		
		/// <summary>
		/// A match also requires a non-null vehicle with a positive ID and a RefNo of at least 10;
		/// otherwise the result is false.
		/// </summary>
		public bool VehicleExists(Vehicle vehicle)
		{
			foreach(OrderLine line in this)
				if(vehicle != null && vehicle.ID > 0 && line.Vehicle.ID == vehicle.ID && vehicle.RefNo >= 10)
					return true;
				
			return false;
		}

		/// <summary>
		/// Earliest S1_Datetime among live Product lines, with that line's S2_Datetime used when S1
		/// is unset. DateTime.MaxValue means no line qualified.
		/// </summary>
		public DateTime StartDate
		{
		get
		{
				DateTime minDate = DateTime.MaxValue;

				foreach(OrderLine line in this)
				{
					if(!line.Product.IsNew && line.Product.Category == ProductCategory.Product
						&& line.S1_Datetime < minDate && !line.IsDeleted)
					{
						minDate = line.S1_Datetime;
						if(minDate == DateTime.MinValue)
							minDate = line.S2_Datetime;
					}
				}

				return minDate;
			}
		}

		/// <summary>
		/// With UseFirstLineEndDate, this is the S2_Datetime of the Product line with the lowest
		/// weighing number; otherwise it is the latest S2_Datetime. Deleted lines are not filtered
		/// out here, and DateTime.Now is returned when nothing was found.
		/// </summary>
		public DateTime EndDate
		{
			get
			{
				DateTime maxDate = DateTime.MinValue;
				int minCorrection = Int32.MaxValue;

				foreach(OrderLine line in this)
				{
					if(BOLibrary.UseFirstLineEndDate)
					{
						if(!line.Product.IsNew && line.Product.Category == ProductCategory.Product && line.WheighingNo < minCorrection)
						{
							minCorrection = line.WheighingNo;
							maxDate = line.S2_Datetime;
						}
					}
					else if(!line.Product.IsNew && line.Product.Category == ProductCategory.Product
						&& line.S2_Datetime > maxDate)
						maxDate = line.S2_Datetime;
				}

				return maxDate == DateTime.MinValue ? DateTime.Now : maxDate;
			}
		}

		/// <summary>
		///  this method is used for OUT corrections to set the correction weight = to the net weigf of the first weighing... </summary>
		public void ProcessCorrectionLines()
		{
			// With no non-deleted lines, firstLine is null and the next line throws. The
			// adjustment becomes the sum of the nets of all later live weighings; for example,
			// later nets of 120 and 80 give 200.
			OrderLine firstLine = this.Cast<OrderLine>()
				.Where(l=>!l.IsDeleted)
				.OrderBy(l=>l.WheighingNo).FirstOrDefault();
				
			firstLine.AdjustmentWeight = 0;

			foreach(OrderLine ol in this)
			{
				if(!ol.IsDeleted && ol.WheighingNo > firstLine.WheighingNo)
						firstLine.AdjustmentWeight += ol.Net;
			}
		}

		/// <summary>
		/// True when any line, including a deleted one, has a new product or a product flagged
		/// PrintTicket.
		/// </summary>
		public bool PrintTicket
		{
			get
			{
				foreach(OrderLine line in this)
					if(line.Product.IsNew | line.Product.PrintTicket)
						return true;

				return false;
			}
		}

		public OrderLine GetLineByNumber(int weighingNo)
		{
			foreach(OrderLine ol in this)
				if(!ol.IsDeleted && ol.WheighingNo == weighingNo) 
					return ol;
			return null;
		}

		/// <summary>
		/// Falls back to the first line when no live line has that weighing number, so on an empty
		/// collection the result depends on the base indexer.
		/// </summary>
		public OrderLine GetSafeLineByNumber(int weighingNo)
		{
			foreach(OrderLine ol in this)
				if(!ol.IsDeleted && ol.WheighingNo == weighingNo) 
					return ol;
			return this[0];
		}

		#endregion
	}
}
