/*
 * Links a card to a client, a project and a product through one row of the CardFilters table. Each
 * link is an ID column paired with a cached object. The getter builds an empty object on first use
 * and reads it by ID only while that object is still new and the ID is above zero. The setter
 * writes either the object's ID or DBNull.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects{
  public class CardFilter:PersistentObject {
    #region Constructors
    const string m_TableName="CardFilters";
    const string m_CardID_ColumnName = "CardID";
    const string m_ClientId_ColumnName = "ClientID";
    const string m_ProjectID_ColumnName = "ProjectID";
    const string m_ProductId_ColumnName = "ProductID";
    public CardFilter()
      : base(m_TableName) {
    }
    #endregion
    #region Properties
    private Card m_Card;
    private Client m_Client;
    private Project m_Project;
    private Project m_SupplierProject;
    private Product m_Product;

    /// <summary>
    /// When no card ID above zero is stored, this returns an empty, new Card instead of null, so
    /// callers test IsNew rather than null.
    /// </summary>
    public Card Card {
      get {
        if (m_Card==null)
          m_Card = new Card();
        if (m_Card.IsNew && this[m_CardID_ColumnName].ValueAsInt32() > 0) {
          m_Card.Read(this[m_CardID_ColumnName].ValueAsInt32());
        }
        return m_Card;
      }
      // Assigning null replaces the cached Card with an empty one and writes DBNull, so a Card
      // read earlier is no longer returned.
      set {
        if (value==null) {
          this.m_Card=new Card();
          this[m_CardID_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_Card=value;
          this[m_CardID_ColumnName].Value=m_Card.ID;
        }
      }
    }



    public Client Client {
      get {
        if (m_Client==null)
          m_Client = new Client();
        if (m_Client.IsNew && this[m_ClientId_ColumnName].ValueAsInt32() > 0) {
          m_Client.Read(this[m_ClientId_ColumnName].ValueAsInt32());
        }
        return m_Client;
      }
      set {
        if (value==null) {
          this.m_Client=new Client();
          this[m_ClientId_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_Client=value;
          this[m_ClientId_ColumnName].Value=m_Client.ID;
        }
      }
    }

    public Project Project {
      get {
        if (m_Project==null)
          m_Project = new Project();
        if (m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0) {
          m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
        }
        return m_Project;
      }
      set {
        if (value==null) {
          this.m_Project=new Project();
          this[m_ProjectID_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_Project=value;
          this[m_ProjectID_ColumnName].Value=m_Project.ID;
        }
      }
    }
    

    /// <summary>
    /// Once a Product is cached and no longer new, later edits to the ProductID column do not
    /// reload it; setting this property keeps the object and the column in step.
    /// </summary>
    public Product Product {
      get {
        if (m_Product==null)
          m_Product = new Product();
        if (m_Product.IsNew && this[m_ProductId_ColumnName].ValueAsInt32() > 0) {
          m_Product.Read(this[m_ProductId_ColumnName].ValueAsInt32());
        }
        return m_Product;
      }
      set {
        if (value==null) {
          this.m_Product=new Product();
          this[m_ProductId_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_Product=value;
          this[m_ProductId_ColumnName].Value=m_Product.ID;
        }
      }
    }

    #endregion
  }
}
