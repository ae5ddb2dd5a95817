/*
 * Records one change to another persistent object as a row of the ChangesLog table. Each row holds
 * XML snapshots of the object's columns before and after the change and an XML list of the columns
 * that differ. The caller sets ObjectValue, calls HasChanges to build the three documents from
 * each column's original and current value, and calls Write when it returns true. Write fills in
 * the ID of an object saved for the first time, then reloads the logged object before saving the
 * log row.
 */
using System;
using System.Linq;
using System.Text;
using TelreTia.Common.DBEngine;
using System.Xml;
using TelreTia.Common.BusinessObjects;
using System.Text.RegularExpressions;

namespace TelreTia.Common.BusinessObjects {
  public class ChangeLog : PersistentObject {
    const string m_TableName = "ChangesLog";
    const string m_Col_User = "UserID";
    const string m_Col_Application = "Application";
    const string m_Col_Machine = "Machine";
    const string m_Col_ObjectType = "ObjectType";
    const string m_Col_ObjectID = "ObjectID";
    const string m_Col_ObjectValueBeforeChange = "ObjectValueBeforeChange";
    const string m_Col_ObjectValueAfterChange = "ObjectValueAfterChange";
    const string m_Col_ObjectChanges = "ObjectChanges";
    public ChangeLog()
      : base(m_TableName) {
    }

    private User m_User;
    /// <summary>
    /// Has only a setter, and both HasChanges and Write dereference it, so it must be set first.
    /// </summary>
    private PersistentObject m_ObjectValue;

    /// <summary>
    /// These buffers receive the before, after and changes documents that HasChanges writes.
    /// </summary>
    StringBuilder m_XMLOld = new StringBuilder();
    StringBuilder m_XMLNew = new StringBuilder();
    StringBuilder m_XMLChanges = new StringBuilder();
    public User User {
      get {
        if (m_User == null)
          m_User = new User();
        if (m_User.IsNew && this[m_Col_User].ValueAsInt32() > 0) {
          m_User.Read(this[m_Col_User].ValueAsInt32());
        }
        return m_User;
      }
      set {
        if (value == null) {
          this.m_User = new User();
          this[m_Col_User].Value = DBNull.Value;
        }
        else {
          this.m_User = value;
          this[m_Col_User].Value = m_User.ID;
        }
      }
    }

    public string Application {
      get { return this[m_Col_Application].ValueAsString(); }
      set { this[m_Col_Application].Value = value; }
    }

    public string Machine {
      get { return this[m_Col_Machine].ValueAsString(); }
      set { this[m_Col_Machine].Value = value; }
    }

    public string ObjectType {
      get { return this[m_Col_ObjectType].ValueAsString(); }
      set { this[m_Col_ObjectType].Value = value; }
    }

    public decimal ObjectID {
      get { return this[m_Col_ObjectID].ValueAsDecimal(); }
      set { this[m_Col_ObjectID].Value = value; }
    }

    public PersistentObject ObjectValue {
      set { m_ObjectValue = value; }
    }
    

    public string ObjectValueBeforeChange {
      get { return this[m_Col_ObjectValueBeforeChange].ValueAsString(); }
      set {
        // Under replication the before and after snapshots are not stored; ObjectChanges is stored
        // either way.
        if(!Engine.IsReplication)
          this[m_Col_ObjectValueBeforeChange].Value = value; 
      }
    }

    public string ObjectValueAfterChange {
      get { return this[m_Col_ObjectValueAfterChange].ValueAsString(); }
      set {
        if(!Engine.IsReplication)
          this[m_Col_ObjectValueAfterChange].Value = value; 
      }
    }

    public string ObjectChanges {
      get { return this[m_Col_ObjectChanges].ValueAsString(); }
      set { this[m_Col_ObjectChanges].Value = value; }
    }


    public bool HasChanges() {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.OmitXmlDeclaration = true;
      settings.NewLineOnAttributes = true;
      XmlWriter writerOld = XmlWriter.Create(m_XMLOld, settings);
      writerOld.WriteStartDocument();
       XmlWriter writerNew = XmlWriter.Create(m_XMLNew,settings);
       writerNew.WriteStartDocument();
       XmlWriter writerChanges = XmlWriter.Create(m_XMLChanges,settings);
      writerChanges.WriteStartDocument();
      writerOld.WriteStartElement("OldValues");
      writerNew.WriteStartElement("NewValues");
        writerChanges.WriteStartElement("ChangedValues");
        foreach (Column col in m_ObjectValue.Columns) {
          // These columns are logged only when their current text is empty or consists solely of
          // ASCII letters and digits. A value containing any other character is left out of all
          // three documents.
          if (col.ColumnName == "valueex" || col.ColumnName == "checksignature"||col.ColumnName=="signature"||col.ColumnName=="vehicleimage"||col.ColumnName=="vehicleimagepath"||col.ColumnName=="productimagepath"||col.ColumnName=="productimage"){
            if (IsAlphanumeric(col))
              WriteChangedValues(col, writerOld, writerNew, writerChanges);
          }
          else {
            WriteChangedValues(col, writerOld, writerNew, writerChanges);
          }
        }
        writerOld.WriteEndElement();
        writerNew.WriteEndElement();
        writerChanges.WriteEndElement();
        writerOld.WriteEndDocument();
        writerNew.WriteEndDocument();
        writerChanges.WriteEndDocument();
        writerOld.Flush();
        writerNew.Flush();
        writerChanges.Flush();
        // With no changed column, the changes document is only its empty root element, about 17
        // characters. One changed column adds nested OldValue and NewValue elements and passes 50,
        // so this length test tells whether any column changed.
        if (m_XMLChanges.ToString().Length > 50) {
          // With no ObjectID yet, only the changes and the after snapshot are stored.
          if (ObjectID > 0) {
            ObjectValueBeforeChange = m_XMLOld.ToString();
            ObjectChanges = m_XMLChanges.ToString();
          }
          else {
            ObjectChanges = m_XMLChanges.ToString();
          }
          ObjectValueAfterChange = m_XMLNew.ToString();
          return true;
        }
        else
          return false;

    }



    public override bool Write() {
      // For an object logged before its first save, takes the ID it has since received and patches
      // the after snapshot, whose id element was written as NULL.
      if (ObjectID == 0) {
        this.ObjectID = m_ObjectValue.ID;
        this.ObjectValueAfterChange = ObjectValueAfterChange.Replace("<id>NULL</id>", "<id>" + ObjectID.ToString() + "</id>");
      }
      // Turns off cached objects on the engine and leaves them off. Orders and AppSettings objects
      // are not reloaded before the log row is saved.
      Engine.UseCachedObjects = false;
      if (m_ObjectValue.TableName != "Orders" && m_ObjectValue.TableName != "AppSettings")
        m_ObjectValue.Reload();
      return base.Write();
    }

    /// <summary>
    /// The pattern also accepts an empty string, and DBNull prints as empty, so null columns pass.
    /// </summary>
    public bool IsAlphanumeric(Column col) {
      Regex reg=new Regex("^[a-zA-Z0-9]*$");
      if (reg.IsMatch(col.Value.ToString()))
        return true;
      else
        return false;
    }

    public void WriteChangedValues(Column col,XmlWriter writerOld,XmlWriter writerNew,XmlWriter writerChanges) {
      object OldValue=null; 
      object NewValue=null; 
        // Any exception in this block is swallowed, so a column whose value fails to convert or
        // write is left out without an error.
        try {
          // Int, BigInt and Decimal values are normalised so that equal numbers compare equal as
          // text. Decimals use a fixed format, so 1.5 becomes "01.50000000", and DBNull becomes
          // "NULL". Other types use ToString, where DBNull gives an empty string.
          switch (col.ColumnType) {
            case System.Data.SqlDbType.Int:
              OldValue = col.OriginalValue == DBNull.Value ? "NULL" : Convert.ToInt32(col.OriginalValue).ToString();
              NewValue = col.Value == DBNull.Value ? "NULL" : Convert.ToInt32(col.Value).ToString();
              break;
            case System.Data.SqlDbType.BigInt:
              OldValue = col.OriginalValue == DBNull.Value ? "NULL" : Convert.ToInt64(col.OriginalValue).ToString();
              NewValue = col.Value == DBNull.Value ? "NULL" : Convert.ToInt64(col.Value).ToString();
              break;
            case System.Data.SqlDbType.Decimal:
              OldValue = col.OriginalValue == DBNull.Value ? "NULL" : Convert.ToDecimal(col.OriginalValue).ToString("00.00000000");
              NewValue = col.Value == DBNull.Value ? "NULL" : Convert.ToDecimal(col.Value).ToString("00.00000000");
              break;
            default:
              OldValue = col.OriginalValue.ToString();
              NewValue = col.Value.ToString();
              break;
          }
            writerOld.WriteElementString(col.ColumnName, OldValue.ToString());
            writerNew.WriteElementString(col.ColumnName, NewValue.ToString());
          if(OldValue.ToString()!=NewValue.ToString()){
            // The element name is the column name with its first letter upper-cased, so price
            // becomes Price.
            writerChanges.WriteStartElement(col.ColumnName.First().ToString().ToUpper() + col.ColumnName.Substring(1));
            writerChanges.WriteElementString("OldValue", OldValue.ToString());
            writerChanges.WriteElementString("NewValue", NewValue.ToString());
            writerChanges.WriteEndElement();
          }
        }
        catch {
        }
    }
  }
}
