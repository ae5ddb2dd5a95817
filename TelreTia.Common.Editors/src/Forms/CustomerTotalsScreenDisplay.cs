/*
 * Shows an order's lines and totals on a resizable form: a header row of labels, one bordered
 * panel per kept order line inside a scrolling flow panel, and a totals panel beneath it.
 * ObjectToControl is the one rebuild path; the constructor and every SizeChanged call it, and
 * callers that assign Order must call it again because the setter only stores the value. Each
 * rebuild disposes the old row and totals panels, rescales the headers from the form's current
 * width and height, then recreates rows and totals with fonts sized from their label heights. Much
 * of the layout finds controls by index in this.Controls and in each panel's Controls, so the
 * designer's Add order and the order of the label-creating calls both matter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors.Forms {
    public partial class CustomerTotalsScreenDisplay : System.Windows.Forms.Form {
        /// <summary>
        /// Null until a caller assigns Order; while it is null no rows are built and the totals
        /// labels show "0".
        /// </summary>
        private Order m_Order;

        /// <summary>
        /// Setting the order redraws nothing; call ObjectToControl afterwards to rebuild rows and
        /// totals.
        /// </summary>
        public Order Order {
            get { return m_Order; }
            set { m_Order = value; }
        }

        /// <summary>
        /// Filtered copy of Order.Lines rebuilt by CreateOrderLinePanels; the row label creators
        /// index it by the same position used in the row panel's name, so it must be filled before
        /// they run.
        /// </summary>
        List<OrderLine> OrderLineList = new List<OrderLine>();

        public CustomerTotalsScreenDisplay() {
            InitializeComponent();

            // Runs one rebuild with Order still null, so the form opens with headers, no rows and
            // a totals panel of zeros.
            ObjectToControl();
        }

        public void ObjectToControl() {
            // Walks the row panels backwards, disposing each panel with its labels and their
            // fonts; going from the end keeps indices valid if disposal removes a panel from the
            // collection.
            for(int i = OrderLineFlowPanel.Controls.Count - 1; i >= 0; i--)
                DisposePanelAndFonts(OrderLineFlowPanel.Controls[i]);
            OrderLineFlowPanel.Controls.Clear();

            // Headers are sized before rows are built because row and totals panels take their
            // sizes from the flow panel (Controls[8]) that AdjustColumnHeaders has just resized.
            AdjustColumnHeaders();

            SetCustomerSellerLabel();

            // Rows need an order; with none, only the headers and a zeroed totals panel appear.
            if(Order != null) CreateOrderLinePanels();

            // The old totals panel is removed before the new one is added, so the count test in
            // RemoveTotalsPanel keeps finding exactly one panel at index 9.
            RemoveTotalsPanel();
            CreateTotalPanelAndAddFields();
        }

        /// <summary>
        /// A nonzero Client.ID wins and shows "Customer: "; otherwise a nonzero Supplier.ID shows
        /// "Seller: "; otherwise, and when there is no order, both labels are blanked.
        /// </summary>
        private void SetCustomerSellerLabel() {
            if(Order != null) {
                if(Order.Client.ID != 0) {
                    lblCustomer.Text = "Customer: ";
                    lblCustomerName.Text = Order.Client.Name;
                }
                else if(Order.Supplier.ID != 0) {
                    lblCustomer.Text = "Seller: ";
                    lblCustomerName.Text = Order.Supplier.Name;
                }
                else {
                    lblCustomer.Text = string.Empty;
                    lblCustomerName.Text = string.Empty;
                }
            }
            else {
                lblCustomer.Text = string.Empty;
                lblCustomerName.Text = string.Empty;
            }
        }

        private void RemoveTotalsPanel() {
            // The designer adds nine controls (indices 0 to 8), so a count of ten means the totals
            // panel appended by CreateTotalPanelAndAddFields sits at index 9; adding any other
            // control to the form breaks this test.
            if(this.Controls.Count == 10) {
                Control oldTotals = this.Controls[9];
                this.Controls.Remove(oldTotals);
                DisposePanelAndFonts(oldTotals);
            }
        }

        /// <summary>
        /// Every label built here gets its own Font, so each child's font is read before the child
        /// is disposed and then disposed too; the panel itself goes last.
        /// </summary>
        private static void DisposePanelAndFonts(Control pnl) {
            for(int i = pnl.Controls.Count - 1; i >= 0; i--) {
                Control child = pnl.Controls[i];
                Font font = child.Font;
                child.Dispose();
                font.Dispose();
            }
            pnl.Dispose();
        }

        /// <summary>
        /// Sizes every header from the form's outer Width and Height and places each one 10 pixels
        /// right of the one before by reading this.Controls by index: 0 caption, 1 customer name, 2
        /// to 7 column headers, 8 flow panel. At 800 x 600 the caption is 96 x 30 with a 14-point
        /// font and the name starts at 1 + 96 + 10 = 107 with 15 points.
        /// </summary>
        private void AdjustColumnHeaders() {

            lblCustomer.AutoSize = false;
            lblCustomer.Size = new Size(Convert.ToInt32(this.Width * 0.12), Convert.ToInt32(this.Height * 0.05));
            lblCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", lblCustomer.Height * 0.5f - 1.0f);

            lblCustomerName.Size = new Size(Convert.ToInt32(this.Width * 0.30), Convert.ToInt32(this.Height * 0.05));
            lblCustomerName.Font = new System.Drawing.Font("Microsoft Sans Serif", lblCustomerName.Height * 0.5f);
            lblCustomerName.Location = new Point(Controls[0].Left + Controls[0].Width + 10, lblCustomer.Location.Y);

            //Product name
            lblColumnProductName.Size = new Size(Convert.ToInt32(this.Width * 0.27), Convert.ToInt32(this.Height * 0.05));
            // Product header goes just below the caption: 30 + 5 = 35 at a 600-high form, and 216
            // pixels wide at 800.
            lblColumnProductName.Location = new Point(lblColumnProductName.Location.X, Controls[0].Size.Height + 5);
            lblColumnProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", lblColumnProductName.Height * 0.5f);

            //Unit Price
            lblColumnUnitPrice.Size = new Size(Convert.ToInt32(this.Width * 0.115), Convert.ToInt32(this.Height * 0.05));
            // At 800 wide the product header spans 5 to 221, so unit price starts at 231 and is 92
            // wide; weight then starts at 333, net price at 447, tax at 557 and total at 667.
            lblColumnUnitPrice.Location = new Point(Controls[2].Left + Controls[2].Width + 10, lblColumnProductName.Location.Y);
            // A 30-high header gives 30 / 2 - 2 = 13 points here, one or two points less than its
            // neighbours.
            lblColumnUnitPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", lblColumnUnitPrice.Height * 0.5f - 2.0f);

            //Weight
            lblColumnWeight.Size = new Size(Convert.ToInt32(this.Width * 0.13), Convert.ToInt32(this.Height * 0.05));
            lblColumnWeight.Location = new Point(Controls[3].Left + Controls[3].Width + 10, lblColumnProductName.Location.Y);
            lblColumnWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", lblColumnWeight.Height * 0.5f - 2.0f);

            //Net Price
            lblColumnNetPrice.Size = new Size(Convert.ToInt32(this.Width * 0.125), Convert.ToInt32(this.Height * 0.05));
            lblColumnNetPrice.Location = new Point(Controls[4].Left + Controls[4].Width + 10, lblColumnProductName.Location.Y);
            lblColumnNetPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", lblColumnNetPrice.Height * 0.5f);

            //Tax
            lblColumnTax.Size = new Size(Convert.ToInt32(this.Width * 0.125), Convert.ToInt32(this.Height * 0.05));
            lblColumnTax.Location = new Point(Controls[5].Left + Controls[5].Width + 10, lblColumnProductName.Location.Y);
            lblColumnTax.Font = new System.Drawing.Font("Microsoft Sans Serif", lblColumnTax.Height * 0.5f);

            //Total
            lblColumnTotal.Size = new Size(Convert.ToInt32(this.Width * (this.Width < 850 ? 0.11 : 0.15)), Convert.ToInt32(this.Height * 0.05));
            // The total header's width steps from 11% to 15% of the form width at 850 pixels, the
            // same step CreateTotalPriceLabel uses so rows line up: 800 gives 88, 900 gives 135.
            lblColumnTotal.Location = new Point(Controls[6].Left + Controls[6].Width + 10, lblColumnProductName.Location.Y);
            lblColumnTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", lblColumnTotal.Height * 0.5f);

            // The flow panel sits under the product header (35 + 30 = 65 at 800 x 600) and takes
            // 75% of the form height, or 77% above 800 pixels; its width is left to its anchors. A
            // 600-high form gives 450.
            Controls[8].Location = new Point(lblColumnProductName.Location.X, lblColumnProductName.Location.Y + lblColumnProductName.Size.Height);
            Controls[8].Size = new Size(Controls[8].Width, Convert.ToInt32(this.Height * (this.Height > 800 ? 0.77 : 0.75)));
        }

        /// <summary>
        /// Public and needs a non-null Order. Keeps only lines that are not deleted and whose
        /// product has a nonzero ID, then builds one row per kept line. Called on its own it
        /// appends rows to whatever is already in the flow panel; ObjectToControl clears them
        /// first.
        /// </summary>
        public void CreateOrderLinePanels() {
            OrderLineList.Clear();
            foreach(OrderLine line in Order.Lines) {
                if(!line.IsDeleted && line.Product.ID != 0)
                    OrderLineList.Add(line);
            }

            for(int i = 0; i < OrderLineList.Count; i++) {
                CreatePanelandAddFields(i);

            }


        }

        /// <summary>
        /// The label creators must run in this order because each one positions itself after
        /// pnl.Controls[k], the label added by the previous call; the row joins the flow panel only
        /// after all six labels exist.
        /// </summary>
        private void CreatePanelandAddFields(int line) {
            Panel pnl = CreateOrderLinePanel(line);

            CreateProductNameLabel(ref pnl, ref line);
            CreateUnitPriceLabel(ref pnl, ref line);
            CreateWeightLabel(ref pnl, ref line);
            CreatePriceLabel(ref pnl, ref line);
            CreateTaxLabel(ref pnl, ref line);
            CreateTotalPriceLabel(ref pnl, ref line);

            OrderLineFlowPanel.Controls.Add(pnl);
        }

        /// <summary>
        /// Each row is as wide as the flow panel and a tenth of its height, so about ten rows fit
        /// before it scrolls: a 450-high panel gives 45-high rows. The flow layout, not Location,
        /// decides where the row lands.
        /// </summary>
        private Panel CreateOrderLinePanel(int line) {
            Panel OrderLinePanel = new Panel();

            OrderLinePanel.BorderStyle = BorderStyle.FixedSingle;
            OrderLinePanel.Location = new System.Drawing.Point(3, 3);
            OrderLinePanel.TabIndex = 0;
            OrderLinePanel.Margin = new Padding(0);
            OrderLinePanel.Name = "panel" + line;
            OrderLinePanel.Size = new System.Drawing.Size(Controls[8].Width, Convert.ToInt32(Controls[8].Height * 0.1));

            return OrderLinePanel;
        }

        private void CreateProductNameLabel(ref Panel pnl, ref int i) {

            //Product name
            Label lblProductName = new Label();
            lblProductName.Location = new Point(0, 5);
            lblProductName.Name = "lblProductName" + i;
            lblProductName.Size = new Size(Convert.ToInt32(pnl.Width * 0.28), Convert.ToInt32(pnl.Height * 0.8));
            lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Labels are 80% of the row height and the font is half that less 8 points: a 45-high
            // row gives a 36-high label and a 10-point font. The Font constructor rejects sizes of
            // zero or less, which the form's 600-pixel minimum height keeps away.
            lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", lblProductName.Height * 0.5f - 8);
            lblProductName.TabIndex = 0;
            // The number shown is the position among kept lines, counted from 1, not the line's
            // place in Order.Lines.
            lblProductName.Text = string.Format("{0} - {1}", i + 1, OrderLineList[i].Product.Name);
            pnl.Controls.Add(lblProductName);
        }

        private void CreateUnitPriceLabel(ref Panel pnl, ref int i) {
            Label lblUnitPrice = new Label();
            lblUnitPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblUnitPrice.Name = "lblUnitPrice" + i;
            // With a 775-wide row the product label is 217 wide, so this label starts at 227 and
            // is 85 wide.
            lblUnitPrice.Location = new Point(pnl.Controls[0].Left + pnl.Controls[0].Width + 10, 5);
            lblUnitPrice.Size = new Size(Convert.ToInt32(pnl.Width * 0.11), Convert.ToInt32(pnl.Height * 0.8));
            lblUnitPrice.TabIndex = 0;
            lblUnitPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", lblUnitPrice.Height * 0.5f - 8);
            string price;
            // Both branches convert ProdUnitPrice with PriceToDisplayMU. When the product's unit
            // has a positive Category the unit passed is DatabaseMU either way; otherwise the
            // setting picks the product's own unit or DiplayUnitPriceUnit. The result rounds half
            // away from zero to DefaultCurrencyDecimals, so with 0 decimals 12.5 shows as 13.
            if(BOLibrary.UseProductUnitPriceUnit)
                price = Math.Round(BOLibrary.PriceToDisplayMU(OrderLineList[i].ProdUnitPrice, OrderLineList[i].Product.Unit.Category > 0 ? BOLibrary.DatabaseMU : OrderLineList[i].Product.Unit), EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString("C" + EDLibrary.DefaultCurrencyDecimals.ToString());
            else price = Math.Round(BOLibrary.PriceToDisplayMU(OrderLineList[i].ProdUnitPrice, OrderLineList[i].Product.Unit.Category > 0 ? BOLibrary.DatabaseMU : BOLibrary.DiplayUnitPriceUnit), EDLibrary.DefaultCurrencyDecimals, MidpointRounding.AwayFromZero).ToString("C" + EDLibrary.DefaultCurrencyDecimals.ToString());
            lblUnitPrice.Text = price;
            pnl.Controls.Add(lblUnitPrice);
        }

        private void CreateWeightLabel(ref Panel pnl, ref int i) {
            Label lblWeight = new Label();
            lblWeight.Location = new Point(pnl.Controls[1].Left + pnl.Controls[1].Width + 10, 5);
            lblWeight.TabIndex = 0;
            lblWeight.Name = "lblWeight" + i;
            lblWeight.Size = new Size(Convert.ToInt32(pnl.Width * 0.13), Convert.ToInt32(pnl.Height * 0.8));
            lblWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", lblWeight.Height * 0.5f - 8);
            // Shows M3stk when it is positive and Net otherwise, which is why the header reads
            // Weight/Qty; both round half away from zero to DefaultUnitDecimals and use number
            // format with group separators.
            string weight = OrderLineList[i].M3stk > 0 ? Math.Round(OrderLineList[i].M3stk, EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString("N" + EDLibrary.DefaultUnitDecimals.ToString()) : Math.Round(OrderLineList[i].Net, EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString("N" + EDLibrary.DefaultUnitDecimals.ToString());
            lblWeight.Text = weight;
            pnl.Controls.Add(lblWeight);
        }

        private void CreatePriceLabel(ref Panel pnl, ref int i) {
            Label lblPrice = new Label();
            lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblPrice.Name = "lblPrice" + i;
            lblPrice.Location = new Point(pnl.Controls[2].Left + pnl.Controls[2].Width + 10, 5);
            lblPrice.Size = new Size(Convert.ToInt32(pnl.Width * 0.13), Convert.ToInt32(pnl.Height * 0.8));
            lblPrice.TabIndex = 0;
            lblPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", lblPrice.Height * 0.5f - 8);
            // Net, tax and total use a fixed two decimals with C2, unlike the unit price, which
            // follows DefaultCurrencyDecimals.
            string price = Math.Round(OrderLineList[i].TotalNetPrice(), 2, MidpointRounding.AwayFromZero).ToString("C2");
            lblPrice.Text = price;
            pnl.Controls.Add(lblPrice);
        }

        private void CreateTaxLabel(ref Panel pnl, ref int i) {
            Label lblTax = new Label();
            lblTax.Location = new Point(pnl.Controls[3].Left + pnl.Controls[3].Width + 10, 5);
            lblTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTax.Name = "lblTax" + i;
            lblTax.Size = new Size(Convert.ToInt32(pnl.Width * 0.13), Convert.ToInt32(pnl.Height * 0.8));
            lblTax.TabIndex = 0;
            lblTax.Font = new System.Drawing.Font("Microsoft Sans Serif", lblTax.Height * 0.5f - 8);
            string vat = Math.Round(OrderLineList[i].TotalVAT(), 2, MidpointRounding.AwayFromZero).ToString("C2");
            lblTax.Text = vat;
            pnl.Controls.Add(lblTax);
        }

        private void CreateTotalPriceLabel(ref Panel pnl, ref int i) {
            Label lblTotal = new Label();
            lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTotal.Location = new Point(pnl.Controls[4].Left + pnl.Controls[4].Width + 10, 5);
            lblTotal.Name = "lblTotal" + i;
            // Width and font step at a form width of 850, like the header: below it the label is
            // 11% of the row and the font loses 10 points instead of 8, so a 36-high label gets 8
            // points rather than 10.
            lblTotal.Size = new Size(Convert.ToInt32(pnl.Width * (this.Width < 850 ? 0.11 : 0.15)), Convert.ToInt32(pnl.Height * 0.8));
            lblTotal.TabIndex = 0;
            lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", lblTotal.Height * 0.5f - (this.Width < 850 ? 10 : 8));
            string totalPrice = Math.Round(OrderLineList[i].TotalPrice(), 2, MidpointRounding.AwayFromZero).ToString("C2");
            lblTotal.Text = totalPrice;
            pnl.Controls.Add(lblTotal);
        }

        /// <summary>
        /// The totals panel goes onto the form itself rather than the flow panel, so it stays in
        /// view while the rows scroll; being added last puts it at index 9 for RemoveTotalsPanel.
        /// </summary>
        private void CreateTotalPanelAndAddFields() {
            Panel pnl = CreateTotalPanel();

            // The totals labels sit 5 pixels apart rather than 10, and each one locates itself
            // after pnl.Controls[k] of the label before it, so this call order is fixed.
            CreateTotalsLabel(ref pnl);
            CreateTotalWeightLabel(ref pnl);
            CreateTotalNetPriceLabel(ref pnl);
            CreateTotalTaxLabel(ref pnl);
            CreateTotalPriceLabel(ref pnl);

            this.Controls.Add(pnl);
        }

        private Panel CreateTotalPanel() {
            Panel pnlTotalsPanel = new Panel();
            // Integer division: the flow panel is 75 or 77 percent of the form height, so the
            // quotient is 0 and the panel sits flush under the list, at 65 + 450 = 515 on an 800 x
            // 600 form.
            pnlTotalsPanel.Location = new System.Drawing.Point(5, this.Controls[8].Bottom + (this.Controls[8].Height / this.Height));
            pnlTotalsPanel.Name = "totalsPanel";
            // Width is the form width less 25 (775 at 800) and height a tenth of the flow panel,
            // the same height as a row.
            pnlTotalsPanel.Size = new System.Drawing.Size(Convert.ToInt32(this.Width - 25), Convert.ToInt32(this.Controls[8].Height * 0.1));
            pnlTotalsPanel.BorderStyle = BorderStyle.FixedSingle;
            pnlTotalsPanel.TabIndex = 0;

            return pnlTotalsPanel;
        }

        private void CreateTotalsLabel(ref Panel pnl) {
            System.Windows.Forms.Label lblTotalsLabel = new Label();
            lblTotalsLabel.Location = new Point(0, 5);
            lblTotalsLabel.Name = "lblTotalsLabel";
            lblTotalsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblTotalsLabel.Size = new Size(Convert.ToInt32(pnl.Width * 0.23), Convert.ToInt32(pnl.Height * 0.8));
            lblTotalsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", lblTotalsLabel.Height * 0.5f - 8, System.Drawing.FontStyle.Bold);
            lblTotalsLabel.TabIndex = 0;
            lblTotalsLabel.Text = "Totals: ";
            pnl.Controls.Add(lblTotalsLabel);
        }

        private void CreateTotalWeightLabel(ref Panel pnl) {
            System.Windows.Forms.Label lblTotalWeight = new Label();
            lblTotalWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTotalWeight.Location = new Point(pnl.Controls[0].Left + pnl.Controls[0].Width + 5, 5);
            lblTotalWeight.Name = "lblTotalWeight";
            // At 775 wide this label is 232 pixels, because Convert.ToInt32 rounds 232.5 to even,
            // and its font is 36 / 2 - 10 = 8 points.
            lblTotalWeight.Size = new Size(Convert.ToInt32(pnl.Width * 0.30), Convert.ToInt32(pnl.Height * 0.8));
            lblTotalWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", lblTotalWeight.Height * 0.5f - 10, System.Drawing.FontStyle.Bold);
            lblTotalWeight.TabIndex = 0;
            // Weight comes from Lines.TotalNet and Qty from Lines.TotalM3stk, both rounded to
            // DefaultUnitDecimals; with no order each shows a plain "0" rather than a formatted
            // zero.
            string weight = Order!=null? Math.Round(m_Order.Lines.TotalNet(), EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString("N" + EDLibrary.DefaultUnitDecimals.ToString()) : "0";
            string qty = Order != null ? Math.Round(m_Order.Lines.TotalM3stk(), EDLibrary.DefaultUnitDecimals, MidpointRounding.AwayFromZero).ToString("N" + EDLibrary.DefaultUnitDecimals.ToString()) : "0";
            lblTotalWeight.Text = "Weight: " + weight + "  |  Qty: " + qty;
            pnl.Controls.Add(lblTotalWeight);
        }

        private void CreateTotalNetPriceLabel(ref Panel pnl) {
            System.Windows.Forms.Label lblTotalNetPrice = new Label();
            lblTotalNetPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTotalNetPrice.Location = new Point(pnl.Controls[1].Left + pnl.Controls[1].Width + 5, 5);
            lblTotalNetPrice.Name = "lblTotalNetPrice";
            lblTotalNetPrice.Size = new Size(Convert.ToInt32(pnl.Width * 0.15), Convert.ToInt32(pnl.Height * 0.8));
            lblTotalNetPrice.TabIndex = 0;
            // With no order the text is a plain "0", not a currency-formatted zero.
            string netPrice = Order != null ? Math.Round(m_Order.Lines.TotalNetPrice(), 2, MidpointRounding.AwayFromZero).ToString("C2") : "0";
            lblTotalNetPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", lblTotalNetPrice.Height * 0.5f - 10, System.Drawing.FontStyle.Bold);
            lblTotalNetPrice.Text = "Net: " + netPrice;
            pnl.Controls.Add(lblTotalNetPrice);
        }

        private void CreateTotalTaxLabel(ref Panel pnl) {
            System.Windows.Forms.Label lblTotalTax = new Label();
            lblTotalTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTotalTax.Location = new Point(pnl.Controls[2].Left + pnl.Controls[2].Width + 5, 5);
            lblTotalTax.Name = "lblTotalTax";
            lblTotalTax.Size = new Size(Convert.ToInt32(pnl.Width * 0.13), Convert.ToInt32(pnl.Height * 0.8));
            // The tax and total labels subtract 11 points, so a 36-high label gets a 7-point font.
            lblTotalTax.Font = new System.Drawing.Font("Microsoft Sans Serif", lblTotalTax.Height * 0.5f - 11, System.Drawing.FontStyle.Bold);
            lblTotalTax.TabIndex = 0;
            string vat = Order != null ? Math.Round(m_Order.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero).ToString("C2") : "0";
            lblTotalTax.Text = "Tax: " + vat;
            pnl.Controls.Add(lblTotalTax);
        }

        private void CreateTotalPriceLabel(ref Panel pnl) {
            System.Windows.Forms.Label lblTotalPrice = new Label();
            lblTotalPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTotalPrice.Location = new Point(pnl.Controls[3].Left + pnl.Controls[3].Width + 5, 5);
            lblTotalPrice.Name = "lblTotalPrice";
            lblTotalPrice.Size = new Size(Convert.ToInt32(pnl.Width * 0.16), Convert.ToInt32(pnl.Height * 0.8));
            lblTotalPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", lblTotalPrice.Height * 0.5f - 11, System.Drawing.FontStyle.Bold);
            lblTotalPrice.TabIndex = 0;
            // The total comes from the order's TotalOrder, not from the lines collection that the
            // net and tax labels sum.
            string total = Order != null ? Math.Round(m_Order.TotalOrder(), 2, MidpointRounding.AwayFromZero).ToString("C2") : "0";
            lblTotalPrice.Text = "Total: " + total;
            pnl.Controls.Add(lblTotalPrice);
        }

        private void CustomerTotalsScreenDisplay_SizeChanged(object sender, EventArgs e) {
            // Every resize rebuilds the whole display, disposing and recreating all row and totals
            // panels.
            ObjectToControl();
        }

        public event EventHandler CustomerTotalsDisplayClosing;

        /// <summary>
        /// Raised after the form has closed, with null event data, so subscribers must not read e.
        /// </summary>
        private void CustomerTotalsScreenDisplay_FormClosed(object sender, FormClosedEventArgs e) {
            if(CustomerTotalsDisplayClosing != null)
                CustomerTotalsDisplayClosing(this, null);
        }
    }
}
