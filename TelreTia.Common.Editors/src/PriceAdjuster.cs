/*
 * Turns a typed percentage into a price adjustment. SetInputValue parses the text, stores the
 * percentage as a fraction and records whether the text was valid; AdjustedPrice then applies that
 * fraction to unitPrice in the direction set by adjustmentType.
 */
using System;

namespace TelreTia.Common.Editors
{
    public class PriceAdjuster
    {
        private Boolean _validInput = false;
        /// <summary>
        /// Stored as a fraction, not a percent: an input of "10" is kept as 0.10.
        /// </summary>
        private Decimal _inputAdjustment = 0.0M;
        public Decimal unitPrice = 0.0M;
        public AdjustmentType adjustmentType = AdjustmentType.Add;

        public PriceAdjuster() { }

        public PriceAdjuster(Decimal newUnitPrice)
        {
            unitPrice = newUnitPrice;
        }

        public bool hasValidInput { get { return _validInput; } }

        public decimal AdjustmentDisplayPercent
        {
            // Undoes the scaling done by SetInputValue for display: 0.10 gives 10.00.
            get { return _inputAdjustment * 100M; }
        }

        public string AdjustmentDisplayType
        {
            get
            {
                if (adjustmentType == AdjustmentType.Add)
                {
                    return "+";
                }
                else
                {
                    // Any type other than Add shows "-".
                    return "-";
                }
            }
        }

        public decimal AdjustedPrice
        {
            get
            {
                decimal weightedPrice;

                switch (adjustmentType)
                {
                    case AdjustmentType.Add:
                        weightedPrice = unitPrice + (unitPrice * _inputAdjustment);
                        break;
                    case AdjustmentType.Subtract:
                        weightedPrice = unitPrice - (unitPrice * _inputAdjustment);
                        break;
                    default:
                        weightedPrice = unitPrice;
                        break;
                }

                // Example: unitPrice 12.35 with 0.10 added gives 12.35 + 1.235 = 13.585, which
                // rounds away from zero to 13.59.
                return Math.Round(weightedPrice, 2, MidpointRounding.AwayFromZero);
            }
        }
        public void SetInputValue(String stringInput)
        {
            Int32 IntInput = 0;
            // Whole numbers are tried first. "2.5" fails that test, is parsed as a decimal using
            // the current culture and is stored as 0.025.
            if (Int32.TryParse(stringInput, out IntInput))
            {
                _validInput = true;
                _inputAdjustment = IntInput / 100.00M;
            }
            else if (Decimal.TryParse(stringInput, out _inputAdjustment))
            {
                _validInput = true;
                _inputAdjustment = _inputAdjustment / 100.0M;
            }
            else
            {
                // Text that cannot be parsed leaves no adjustment, so AdjustedPrice then returns
                // unitPrice rounded to two places.
                _validInput = false;
                _inputAdjustment = 0.00M;
                IntInput = 0;
            }
        }
    }

}
