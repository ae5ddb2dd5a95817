/*
 * Adds a Product extension that saves the product's current unit price as a new
 * ProductPriceHistory row, with the next RefNo for that product, the given user and the local
 * time, and returns Write's result.
 */
using System;

namespace TelreTia.Common.BusinessObjects {
  public static class BOExtensions {

    public static bool RecordPriceHistory(this Product product, User currentUser) {
      ProductPriceHistory proceHistory = new ProductPriceHistory();
      proceHistory.RefNo = (int)DBAccess.GetNextRefNo("ProductPriceHistory",product);
      proceHistory.User = currentUser;
      proceHistory.RecordCreated = DateTime.Now;

      proceHistory.Product = product;
      proceHistory.Price = product.UnitPrice;
      return proceHistory.Write();

    }
  }
}
