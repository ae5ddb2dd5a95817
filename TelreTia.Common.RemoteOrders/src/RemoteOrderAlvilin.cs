/*
 * Keeps master data in step with semicolon-separated CSV files. Each primary-data run first
 * imports clients, suppliers, products and two kinds of vehicle tare from files in WorkingPath,
 * then writes the full current set of users, clients, suppliers, products and tares back out as
 * CSV files in WorkingPathEx. Import adds records whose key is not yet in the database and only
 * changes existing vehicle tares, and each input file is deleted once it has been read through.
 * Both directions use code page 1252 with CRLF line ends. A user cache, cleared at the start of
 * every run, lets tare lines resolve a user name to a User.
 */
#region Namespaces

using System;
using System.Data.SqlTypes;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

#endregion

namespace TelreTia.Common.RemoteOrders
{
  /// <summary>
  /// The order-related overrides return false or null or do nothing, so all of this class's work
  /// runs from StartProcessPrimaryData.
  /// </summary>
  public class RemoteOrderAlvilin : RemoteOrder
  {
    /// <summary>
    /// Users not marked deleted, loaded on first use by GetUserByName and kept for the rest of the
    /// run.
    /// </summary>
    GenericCollection                 m_ColUsers                   = null;
    string                            m_SQLConnectionString        = String.Empty;
    

    #region Properties

    #endregion

    #region Constructors

    public RemoteOrderAlvilin(Department department, bool importLocally)
      : base(department, importLocally)
    {
      // Read once per instance under the ExportSQL key for the current department, falling back to
      // an empty string when no setting is found.
      m_SQLConnectionString             = DBAccess.GetAppSetting("ExportSQL", String.Empty, null, BOLibrary.CurrentDepartment, null).Value;

      ProcessPrimaryData                = true;
      AllowExportNotExported            = false;
    }

    #endregion
  
    #region Public Methods

    /// <summary>
    /// Runs the whole import and then the whole export; the first exception ends the run, so a
    /// failed import skips every export, and the exception is only shown to the user, not rethrown.
    /// </summary>
    public override void StartProcessPrimaryData()
    {
      try
      {
        // Forces GetUserByName to reload, so users added since the previous run can be matched.
        m_ColUsers                      = null;

        // Importing first means the exported files already contain the records just created from
        // the incoming files.
        ImportFromAlvilin();
        ExportFromTelreTia();
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.ToString(), "TelreTia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      };
    }

    public override void ReadRemoteOrders()
    {
    }

    #endregion

    #region Protected Methods

    public override bool CheckRemoteOrder(String remoteOrderGroupNumber, String remoteOrderNumber, String remoteOrderLineNumber)
    {
      return false;
    }

    protected override void BuildFields()
    {
    }

    protected override ExternalOrder ProcessInput(String remoteOrderGroupNumber, String remoteOrderNumber, String remoteOrderLineNumber)
    {
      return null;
    }

    protected override void ProcessOutput()
    {

    }

    #endregion

    #region Dispose

    public override void Dispose()
    {
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Each step reads its own file, and a file that cannot be read is skipped because
    /// GetFileContent returns null for it.
    /// </summary>
    private void ImportFromAlvilin()
    {
      ImportClients();
      ImportSuppliers();
      ImportProducts();
      ImportInternalTare();
      ImportNormalTare();
    }

    /// <summary>
    /// Expects lines of the form RefNo;Name;Flag and only creates products whose RefNo is not yet
    /// stored; existing products keep their name and deleted state.
    /// </summary>
    private void ImportProducts()
    {
      String[]                          lines                        = GetFileContent(WorkingPath + "\\Products.csv");
      if (lines == null)
        return;

      foreach (String line in lines)
      {
        String[]                        fields                       = line.Split(new char[] { ';' });

        // Lines whose key ROLibrary.NumericValue reports as 0 are skipped, which also drops a key
        // that is literally 0.
        if (ROLibrary.NumericValue(fields[0]) == 0)
          continue;

        int                             refNo                        = Convert.ToInt32(fields[0]);

        GenericCollection               colProducts                  = new GenericCollection("Products");
        // The criteria is built from the parsed integer, so only digits from the file reach the
        // query text.
        colProducts.Criteria            = "RefNo = " + refNo.ToString();
        colProducts.ReadCollection();

        Product                         product                      = null;

        if (colProducts.Count == 0)
        {
          product                       = new Product();
          product.Direction             = 3;
          product.RefNo                 = refNo;
          product.Name                  = fields[1];
          // Only the text "0" marks the product as deleted; "1" or any other value leaves it
          // active, matching the flags the export writes.
          product.IsDeleted             = fields[2] == "0";
          product.Company               = BOLibrary.CurrentCompany;
          product.CalcFormulaId         = 0;

          ProductGroup                  productGroup                 = new ProductGroup();
          // New products are always placed in product group 1 and product type 1 with unit 2.
          productGroup.Read(1);
          product.ProductGroup          = productGroup;

          ProductType                   productType                  = new ProductType();
          productType.Read(1);
          product.ProductType           = productType;

          Unit                          unit                         = new Unit();
          unit.Read(2);
          product.Unit                  = unit;

          product.Write();
        };
      };

      // The delete runs only after the whole loop succeeds; if a line throws, the file stays and
      // is read again next run, and rows already written are then found by RefNo and skipped.
      System.IO.File.Delete(WorkingPath + "\\Products.csv");
    }

    /// <summary>
    /// Same line layout and rules as ImportClients, but the lookup uses Status = 2 (the filter
    /// ExportSuppliers also uses) and new records get ClientType.Supplier.
    /// </summary>
    private void ImportSuppliers()
    {
      String[]                          lines                        = GetFileContent(WorkingPath + "\\Suppliers.csv");
      if (lines == null)
        return;

      foreach (String line in lines)
      {
        String[]                        fields                       = line.Split(new char[] { ';' });

        if (ROLibrary.NumericValue(fields[0]) == 0)
          continue;

        int                             refNo                        = Convert.ToInt32(fields[0]);

        GenericCollection               colClients                   = new GenericCollection("Clients");
        colClients.Criteria             = "Status = 2 AND RefNo = " + refNo.ToString();
        colClients.ReadCollection();

        Client                          client                       = null;

        if (colClients.Count == 0)
        {
          client                        = new Client();
          client.RefNo                  = refNo;
          client.Name                   = fields[1];
          client.IsDeleted              = fields[2] == "0";
          client.Payment                = false;
          client.ClientType             = ClientType.Supplier;
          client.Company                = BOLibrary.CurrentCompany;

          ClientGroup                   clientGroup                  = new ClientGroup();
          clientGroup.Read(1);
          client.ClientGroup            = clientGroup;

          client.Write();
        };
      };

      System.IO.File.Delete(WorkingPath + "\\Suppliers.csv");
    }

    /// <summary>
    /// Lines are RefNo;Name;Flag; an existing client is matched by RefNo under Status = 1, the
    /// filter ExportClients uses, and is left unchanged.
    /// </summary>
    private void ImportClients()
    {
      String[]                          lines                        = GetFileContent(WorkingPath + "\\Clients.csv");
      if (lines == null)
        return;

      foreach (String line in lines)
      {
        String[]                        fields                       = line.Split(new char[] { ';' });

        if (ROLibrary.NumericValue(fields[0]) == 0)
          continue;

        int                             refNo                        = Convert.ToInt32(fields[0]);

        GenericCollection               colClients                   = new GenericCollection("Clients");
        colClients.Criteria             = "Status = 1 AND RefNo = " + refNo.ToString();
        colClients.ReadCollection();

        Client                          client                       = null;

        if (colClients.Count == 0)
        {
          client                        = new Client();
          client.RefNo                  = refNo;
          client.Name                   = fields[1];
          client.IsDeleted              = fields[2] == "0";
          client.Payment                = false;
          client.ClientType             = ClientType.Customer;
          client.Company                = BOLibrary.CurrentCompany;

          ClientGroup                   clientGroup                  = new ClientGroup();
          clientGroup.Read(1);
          client.ClientGroup            = clientGroup;

          client.Write();
        };
      };

      System.IO.File.Delete(WorkingPath + "\\Clients.csv");
    }

    /// <summary>
    /// Lines are RegNo;Tare;Timestamp with an optional fourth user-name field. A missing vehicle is
    /// created first, then its first weight record is created or moved forward to the newer tare.
    /// </summary>
    private void ImportInternalTare()
    {
      String[]                          lines                        = GetFileContent(WorkingPath + "\\InternalVehicles.csv");
      if (lines == null)
        return;

      foreach (String line in lines)
      {
        String[]                        fields                       = line.Split(new char[] { ';' });

        if (String.IsNullOrEmpty(fields[0]))
          continue;

        GenericCollection               colVehicles                  = new GenericCollection("Vehicles");
        // Single quotes are doubled so the registration number stays inside the SQL string
        // literal.
        colVehicles.Criteria            = "RegNo = '" + fields[0].Replace("'", "''") + "'";
        colVehicles.ReadCollection();

        Vehicle                         vehicle                      = null;

        if (colVehicles.Count == 0)
        {
          vehicle                       = new Vehicle();
          vehicle.RefNo                 = vehicle.RefNo;
          vehicle.RegNo                 = fields[0];
          vehicle.IsDeleted             = false;
          vehicle.UseSubRecords         = true;
          // Vehicles created from this file get WeighingsBeforeRetare 0, while the CFR import uses
          // 1.
          vehicle.WeighingsBeforeRetare = 0;
          vehicle.Company               = BOLibrary.CurrentCompany;

          VehicleGroup                  vehicleGroup                 = new VehicleGroup();
          vehicleGroup.Read(1);
          vehicle.VehicleGroup          = vehicleGroup;

          vehicle.Write();
        }
        else
          vehicle                       = colVehicles[0] as Vehicle;

        // The timestamp is read by position as yyyyMMddHHmm: characters 0-3 year, 4-5 month, 6-7
        // day, 8-9 hour, 10-11 minute, with seconds set to 0; fewer than twelve characters makes
        // Substring throw and stops the run.
        DateTime                        taraDate                     = new DateTime(Convert.ToInt32(fields[2].Substring(0, 4)), Convert.ToInt32(fields[2].Substring(4, 2)), Convert.ToInt32(fields[2].Substring(6, 2)), Convert.ToInt32(fields[2].Substring(8, 2)), Convert.ToInt32(fields[2].Substring(10, 2)), 0);
        // Convert.ToDecimal follows the current culture, so the decimal separator in the file must
        // match it.
        decimal                         tara                         = Convert.ToDecimal(fields[1]);

        // Only the first entry of VehicleWeights is ever read or updated; a vehicle without one
        // gets a new record with MaxWeight 0 and Remarks "A".
        if (vehicle.VehicleWeights.Count == 0)
        {
          VehicleWeight                 vehicleWeight                = new VehicleWeight();
          vehicleWeight.TaraWeight      = tara;
          vehicleWeight.MaxWeight       = 0;
          vehicleWeight.Vehicle         = vehicle;
          vehicleWeight.Remarks         = "A";
          vehicleWeight.UseCount        = 0;
          vehicleWeight.TaraDate        = taraDate;
          // An upper bound above 2 means at least four fields, so the user name is only applied
          // when present; an unknown name sets User to null.
          if (fields.GetUpperBound(0)   > 2) 
            vehicleWeight.User          = GetUserByName(fields[3]);

          vehicleWeight.Write();
        }
        else
        {
          VehicleWeight                 vehicleWeight                = vehicle.VehicleWeights[0] as VehicleWeight;
          // Only a strictly later timestamp replaces the tare, so re-reading the same or an older
          // file changes nothing; UseCount is reset whenever the tare is replaced.
          if (taraDate > vehicleWeight.TaraDate)
          {
            vehicleWeight.TaraWeight    = tara;
            vehicleWeight.TaraDate      = taraDate;
            if (fields.GetUpperBound(0) > 2) 
              vehicleWeight.User        = GetUserByName(fields[3]);
            vehicleWeight.UseCount      = 0;

            vehicleWeight.Write();
          };
        };
      };

      System.IO.File.Delete(WorkingPath + "\\InternalVehicles.csv");
    }

    /// <summary>
    /// Same processing as ImportInternalTare, for the CFRVehicles file, with new vehicles given
    /// WeighingsBeforeRetare 1.
    /// </summary>
    private void ImportNormalTare()
    {
      String[]                          lines                        = GetFileContent(WorkingPath + "\\CFRVehicles.csv");
      if (lines == null)
        return;

      foreach (String line in lines)
      {
        String[]                        fields                       = line.Split(new char[] { ';' });

        if (String.IsNullOrEmpty(fields[0]))
          continue;

        GenericCollection               colVehicles                  = new GenericCollection("Vehicles");
        colVehicles.Criteria            = "RegNo = '" + fields[0].Replace("'", "''") + "'";
        colVehicles.ReadCollection();

        Vehicle                         vehicle                      = null;

        if (colVehicles.Count == 0)
        {
          vehicle                       = new Vehicle();
          vehicle.RefNo                 = vehicle.RefNo;
          vehicle.RegNo                 = fields[0];
          vehicle.IsDeleted             = false;
          vehicle.UseSubRecords         = true;
          vehicle.WeighingsBeforeRetare = 1;
          vehicle.Company               = BOLibrary.CurrentCompany;

          VehicleGroup                  vehicleGroup                 = new VehicleGroup();
          vehicleGroup.Read(1);
          vehicle.VehicleGroup          = vehicleGroup;

          vehicle.Write();
        }
        else
          vehicle                       = colVehicles[0] as Vehicle;

        DateTime                        taraDate                     = new DateTime(Convert.ToInt32(fields[2].Substring(0, 4)), Convert.ToInt32(fields[2].Substring(4, 2)), Convert.ToInt32(fields[2].Substring(6, 2)), Convert.ToInt32(fields[2].Substring(8, 2)), Convert.ToInt32(fields[2].Substring(10, 2)), 0);
        decimal                         tara                         = Convert.ToDecimal(fields[1]);

        if (vehicle.VehicleWeights.Count == 0)
        {
          VehicleWeight                 vehicleWeight                = new VehicleWeight();
          vehicleWeight.TaraWeight      = tara;
          vehicleWeight.MaxWeight       = 0;
          vehicleWeight.Vehicle         = vehicle;
          vehicleWeight.Remarks         = "A";
          vehicleWeight.UseCount        = 0;
          vehicleWeight.TaraDate        = taraDate;
          if (fields.GetUpperBound(0)   > 2)
            vehicleWeight.User          = GetUserByName(fields[3]);

          vehicleWeight.Write();
        }
        else
        {
          VehicleWeight                 vehicleWeight                = vehicle.VehicleWeights[0] as VehicleWeight;
          if (taraDate > vehicleWeight.TaraDate)
          {
            vehicleWeight.TaraWeight    = tara;
            vehicleWeight.TaraDate      = taraDate;
            if (fields.GetUpperBound(0) > 2)
              vehicleWeight.User        = GetUserByName(fields[3]);
            vehicleWeight.UseCount      = 0;

            vehicleWeight.Write();
          };
        };
      };

      System.IO.File.Delete(WorkingPath + "\\CFRVehicles.csv");
    }

    /// <summary>
    /// Each export overwrites its file; a failure stops the exports that follow it, while files
    /// already written stay.
    /// </summary>
    private void ExportFromTelreTia()
    {
      ExportUsers();
      ExportClients();
      ExportSuppliers();
      ExportProducts();
      ExportInternalTare();
      ExportNormalTare();
    }

    /// <summary>
    /// Covers vehicles whose RegNo is longer than five characters, writing
    /// RegNo;Tare;Timestamp;User. The tare comes from the first weight record, or from an order
    /// line when that is newer.
    /// </summary>
    private void ExportNormalTare()
    {
      GenericCollection                 colVehicles                  = new GenericCollection("Vehicles");
      colVehicles.ReadCollection();

      String                            content                      = String.Empty;

      foreach(Vehicle vehicle in colVehicles)
      {
        if (vehicle.RegNo.Length <= 5)
          continue;

        // A vehicle with no weight record gets an unsaved VehicleWeight, whose IsNew state makes
        // the timestamp column empty.
        VehicleWeight                   vehicleWeight                = vehicle.VehicleWeights.Count       > 0 ? vehicle.VehicleWeights[0] as VehicleWeight : new VehicleWeight();

        GenericCollection               colOrderLines                = new GenericCollection("OrderLines");
        // Looks at order lines of this vehicle's orders with Status 1 and ProjectTypeID 2.
        colOrderLines.Criteria          = "OrderID IN (SELECT ID FROM Orders Where VehicleID = " + vehicle.ID + " AND Status = 1 AND ProjectTypeID = 2)";
        colOrderLines.ReadCollection();

        if (colOrderLines.Count > 0)
        {
          // Only the first line the collection returns is compared, and only its first-weighing
          // time and weight are used.
          if ((colOrderLines[0] as OrderLine).S1_Datetime > vehicleWeight.TaraDate)
          {
            // The newer tare is only put into the output line; Write is never called, so the
            // stored weight record keeps its old values.
            vehicleWeight.TaraDate      = (colOrderLines[0] as OrderLine).S1_Datetime;
            vehicleWeight.TaraWeight    = (colOrderLines[0] as OrderLine).S1_Weight;
          };
        };

        // The "####0" format rounds to a whole number with no thousands separator, for example
        // 12345.6 becomes "12346" and 0 becomes "0". A weight still marked new writes an empty
        // timestamp even when an order line supplied its tare.
        content                        += vehicle.RegNo           + ";" + 
                                          vehicleWeight.TaraWeight.ToString("####0") + ";" + 
                                         (vehicleWeight.IsNew ? String.Empty : vehicleWeight.TaraDate.ToString("yyyyMMddHHmm")) + ";" + 
                                          vehicleWeight.User.Name + "\r\n";
      };

      WriteFile(WorkingPathEx + "\\CFRVehicles.csv", content);
    }

    /// <summary>
    /// Covers vehicles whose RegNo is five characters or fewer, including deleted ones. Unlike the
    /// CFR file, the fourth column is the active flag ("0" deleted, "1" active) and the user name
    /// comes fifth.
    /// </summary>
    private void ExportInternalTare()
    {
      GenericCollection                 colVehicles                  = new GenericCollection("Vehicles");
      colVehicles.ReadCollection();

      String                            content                      = String.Empty;

      foreach(Vehicle vehicle in colVehicles)
      {
        if (vehicle.RegNo.Length > 5)
          continue;

        VehicleWeight                   vehicleWeight                = vehicle.VehicleWeights.Count > 0 ? vehicle.VehicleWeights[0] as VehicleWeight : new VehicleWeight();

        content                        += vehicle.RegNo + ";" + 
                                          vehicleWeight.TaraWeight.ToString("####0") + ";" + 
                                         (vehicleWeight.IsNew ? String.Empty : vehicleWeight.TaraDate.ToString("yyyyMMddHHmm")) + ";" +
                                         (vehicle.IsDeleted ? "0" : "1") + ";" +
                                          vehicleWeight.User.Name + "\r\n";
      };

      WriteFile(WorkingPathEx + "\\InternalVehicles.csv", content);
    }

    /// <summary>
    /// Writes every product, deleted ones included, as RefNo;Name;Flag, the same layout
    /// ImportProducts reads.
    /// </summary>
    private void ExportProducts()
    {
      GenericCollection                 colProducts                  = new GenericCollection("Products");
      colProducts.ReadCollection();

      String                            content                      = String.Empty;

      foreach (Product product in colProducts)
      {
        content                        += product.RefNo.ToString() + ";" + product.Name + ";" + (product.IsDeleted ? "0" : "1") + "\r\n";
      };

      WriteFile(WorkingPathEx + "\\Products.csv", content);
    }

    /// <summary>
    /// Status = 2 selects the same client records that ImportSuppliers looks up, so a supplier file
    /// read back in matches existing rows.
    /// </summary>
    private void ExportSuppliers()
    {
      GenericCollection                 colSuppliers                 = new GenericCollection("Clients");
      colSuppliers.Criteria           = "Status = 2";
      colSuppliers.ReadCollection();

      String                            content                      = String.Empty;

      foreach (Client client in colSuppliers)
      {
        content                        += client.RefNo.ToString() + ";" + client.Name + ";" + (client.IsDeleted ? "0" : "1") + "\r\n";
      };

      WriteFile(WorkingPathEx + "\\Suppliers.csv", content);
    }

    /// <summary>
    /// Status = 1 selects the same client records that ImportClients looks up.
    /// </summary>
    private void ExportClients()
    {
      GenericCollection                 colClients                   = new GenericCollection("Clients");
      colClients.Criteria             = "Status = 1";
      colClients.ReadCollection();

      String                            content                      = String.Empty;

      foreach (Client client in colClients)
      {
        content                        += client.RefNo.ToString() + ";" + client.Name + ";" + (client.IsDeleted ? "0" : "1") + "\r\n";
      };

      WriteFile(WorkingPathEx + "\\Clients.csv", content);
    }

    /// <summary>
    /// Writes Name;Remarks;Flag for all users, including those marked deleted, which GetUserByName
    /// never matches.
    /// </summary>
    private void ExportUsers()
    {
      GenericCollection                 colUsers                   = new GenericCollection("Users");
      colUsers.ReadCollection();

      String                            content                      = String.Empty;

      foreach (User user in colUsers)
      {
        content                        += user.Name + ";" + user.Remarks + ";" + (user.IsDeleted ? "0" : "1") + "\r\n";
      };

      WriteFile(WorkingPathEx + "\\Users.csv", content);
    }

    /// <summary>
    /// Any exception, such as a missing or locked file, is turned into null, which the import
    /// methods treat as nothing to import. A readable file yields its lines.
    /// </summary>
    private String[] GetFileContent(String fileName)
    {
      try
      {
        Encoding                        encoding                     = Encoding.GetEncoding(1252);
        TextReader                      reader                       = new StreamReader(fileName, encoding);
        String                          text                         = reader.ReadToEnd();
        reader.Close();

        // Only CRLF separates lines and empty entries are dropped, so blank and trailing lines
        // disappear; a file with bare LF line ends arrives as a single line.
        String[]                        lines                        = text.Split(new String[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

        return lines;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Returns the first cached user whose name equals the given one after trimming both sides; the
    /// match is case-sensitive, and no match gives null.
    /// </summary>
    private User GetUserByName(String name)
    {
      if (m_ColUsers == null)
      {
        m_ColUsers                      = new GenericCollection("Users");
        // Only users with RecordDeleted = 0 are cached, so a tare line never links to a deleted
        // user.
        m_ColUsers.Criteria             = "RecordDeleted = 0";
        m_ColUsers.ReadCollection();
      };

      foreach (User user in m_ColUsers)
        if (user.Name.Trim() == name.Trim())
          return user;

      return null;
    }

    /// <summary>
    /// Creates or truncates the file and writes the text in code page 1252; empty content still
    /// leaves an empty file, and write errors pass up to StartProcessPrimaryData.
    /// </summary>
    private void WriteFile(String fileName, String content)
    {
      Encoding                          encoding                     = Encoding.GetEncoding(1252);
      TextWriter                        writer                       = new StreamWriter(fileName, false, encoding);
      writer.Write(content);
      writer.Flush();
      writer.Close();
    }

    #endregion
  }
}
