using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Immutable result of a price lookup; every value is fixed at construction and exposed
    /// read-only.
    /// </summary>
    public class ProductPriceInformation
    {
        #region Private Fields

        private readonly decimal m_TotalPrice;
        private readonly decimal m_BasePrice;
        private readonly decimal m_DiscountValue;
        private readonly DiscountType m_DiscountType;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Initialize a new instance of the ProductPrice Information class
        /// </summary>
        public ProductPriceInformation(decimal totalPrice, decimal basePrice, decimal discountValue, DiscountType discountType)
        {
            // Values are stored exactly as passed; no check ties TotalPrice to BasePrice and the
            // discount, so the caller must supply consistent numbers.
            m_TotalPrice = totalPrice;
            m_BasePrice = basePrice;
            m_DiscountValue = discountValue;
            m_DiscountType = discountType;
        }

        #endregion

        #region Public Accessors


        /// <summary>
        /// Gets the total price
        /// </summary>
        public decimal TotalPrice
        {
            get { return m_TotalPrice; }
        }

        /// <summary>
        /// Gets the base price of the product (if a discount is to be applied)
        /// </summary>
        public decimal BasePrice
        {
            get { return m_BasePrice; }
        }

        /// <summary>
        /// Gets the discount value
        /// </summary>
        public decimal DiscountValue
        {
            // Read together with DiscountType, since the same number can mean different things
            // depending on the kind of discount.
            get { return m_DiscountValue; }
        }

        /// <summary>
        /// Gets the type of the discount applied
        /// </summary>
        public DiscountType DiscountType
        {
            get { return m_DiscountType; }
        }

        #endregion
    }
}
