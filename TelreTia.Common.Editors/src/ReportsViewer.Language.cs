/*
 * Copies the current language's resource strings into the report filter's labels, group boxes,
 * check boxes and toolbar buttons. It only assigns Text values, so it can run again after the
 * culture changes to relabel a viewer that is already open. Every control is dereferenced
 * directly, so the designer controls must exist before the call. Several resources serve both a
 * group caption and the label inside that group, so editing one resource changes both.
 */
namespace TelreTia.Common.Editors
{
    public partial class ReportsViewer
    {
        /// <summary>Labels and group captions of the report filter in the current language.</summary>
        public void UpdateLanguage()
        {
            // The generated resource class looks each string up when it is accessed, so the
            // culture in effect at this call decides the language shown.
            this.lblReport.Text = TelreTia.Common.Editors.Properties.Resources.Report;
            this.lblTo.Text = TelreTia.Common.Editors.Properties.Resources.To;
            this.lblFrom.Text = TelreTia.Common.Editors.Properties.Resources.From;
            this.lblDepartment.Text = TelreTia.Common.Editors.Properties.Resources.Department;
            this.lblCompany.Text = TelreTia.Common.Editors.Properties.Resources.Company;
            // Vehicle, Customer, Supplier, Haulier, Project and Product each caption both a group
            // box and the label inside it.
            this.grpVehicle.Text = TelreTia.Common.Editors.Properties.Resources.Vehicle;
            this.lblVehicleGroup.Text = TelreTia.Common.Editors.Properties.Resources.VehicleGroup;
            this.lblVehicle.Text = TelreTia.Common.Editors.Properties.Resources.Vehicle;
            this.grpCustomer.Text = TelreTia.Common.Editors.Properties.Resources.Customer;
            this.lblCustomer.Text = TelreTia.Common.Editors.Properties.Resources.Customer;
            this.grpSupplier.Text = TelreTia.Common.Editors.Properties.Resources.Supplier;
            this.lblSupplier.Text = TelreTia.Common.Editors.Properties.Resources.Supplier;
            this.grpHaulier.Text = TelreTia.Common.Editors.Properties.Resources.Haulier;
            this.lblHaulier.Text = TelreTia.Common.Editors.Properties.Resources.Haulier;
            this.grpProject.Text = TelreTia.Common.Editors.Properties.Resources.Project;
            this.lblProject.Text = TelreTia.Common.Editors.Properties.Resources.Project;
            // The stock-point group holds the from-place and to-place labels set next.
            this.grpStockPoints.Text = TelreTia.Common.Editors.Properties.Resources.StockPoints;
            this.lblToPlace.Text = TelreTia.Common.Editors.Properties.Resources.ToPlace;
            this.lblFromPlace.Text = TelreTia.Common.Editors.Properties.Resources.FromPlace;
            this.grpProduct.Text = TelreTia.Common.Editors.Properties.Resources.Product;
            this.lblProductGroup.Text = TelreTia.Common.Editors.Properties.Resources.ProductGroup;
            this.lblProduct.Text = TelreTia.Common.Editors.Properties.Resources.Product;
            this.grpWeighingDetails.Text = TelreTia.Common.Editors.Properties.Resources.WeighingDetails;
            this.lblDirection.Text = TelreTia.Common.Editors.Properties.Resources.Direction;
            this.lblStorage.Text = TelreTia.Common.Editors.Properties.Resources.Storage;
            this.grpAdvanced.Text = TelreTia.Common.Editors.Properties.Resources.Advanced;
            this.lblCard.Text = TelreTia.Common.Editors.Properties.Resources.Card;
            // The Manual resource goes to both chkManual and lblManual. The same pairing of a
            // label and a check box repeats below for the external-order and export filters.
            this.chkManual.Text = TelreTia.Common.Editors.Properties.Resources.Manual;
            this.lblManual.Text = TelreTia.Common.Editors.Properties.Resources.Manual;
            // The viewer's toolbar buttons are relabelled here as well.
            this.tsbClose.Text = TelreTia.Common.Editors.Properties.Resources.Close;
            this.tsbClearFilter.Text = TelreTia.Common.Editors.Properties.Resources.ClearFilter;
            this.tsbNewReport.Text = TelreTia.Common.Editors.Properties.Resources.NewReport;
            this.tsbRestoreDefaultReports.Text = TelreTia.Common.Editors.Properties.Resources.RestoreDefaultReports;
            // lblRoute always gets the Route caption here. The Show handler switches the route
            // filter's caption to County only inside its FilterBy summary, and only for
            // Mobile_Waste_Entry departments.
            this.lblRoute.Text = TelreTia.Common.Editors.Properties.Resources.Route;
            this.grpWeighing.Text = TelreTia.Common.Editors.Properties.Resources.Weighing;
            this.lblWeighingNo.Text = TelreTia.Common.Editors.Properties.Resources.WeighingNo;
            this.grpPayment.Text = TelreTia.Common.Editors.Properties.Resources.Payment;
            // chkShowCash and chkShowCredit are the two check boxes that the Show handler combines
            // into its payment code.
            this.chkShowCash.Text = TelreTia.Common.Editors.Properties.Resources.ShowCash;
            this.lblCredit.Text = TelreTia.Common.Editors.Properties.Resources.Credit;
            this.chkShowCredit.Text = TelreTia.Common.Editors.Properties.Resources.ShowCredit;
            this.grpExternalOrders.Text = TelreTia.Common.Editors.Properties.Resources.ExternalOrders;
            // The with and without external-order choices, and the exported and not-exported
            // choices below, each have a label and a check box with the same text.
            this.lblWithExternalOrders.Text = TelreTia.Common.Editors.Properties.Resources.WithExternalOrders;
            this.chkWithExternalOrders.Text = TelreTia.Common.Editors.Properties.Resources.WithExternalOrders;
            this.lblWithoutExternalOrders.Text = TelreTia.Common.Editors.Properties.Resources.WithoutExternalOrders;
            this.chkWithoutExternalOrders.Text = TelreTia.Common.Editors.Properties.Resources.WithoutExternalOrders;
            this.lblExported.Text = TelreTia.Common.Editors.Properties.Resources.Exported;
            this.chkExported.Text = TelreTia.Common.Editors.Properties.Resources.Exported;
            this.lblNotExported.Text = TelreTia.Common.Editors.Properties.Resources.NotExported;
            this.chkNotExported.Text = TelreTia.Common.Editors.Properties.Resources.NotExported;
        }
    }
}
