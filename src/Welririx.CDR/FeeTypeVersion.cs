namespace Welririx.CDR
{
    /// <summary>
    /// The amount limits of a fee type.
    /// </summary>
    public class FeeTypeVersion
    {
        /// <summary>
        /// True when the fee type has a minimum amount.
        /// </summary>
        public bool UseMinimumFeeAmount { get; set; }

        /// <summary>
        /// Minimum amount of the fee type.
        /// </summary>
        public decimal MinimumFeeAmount { get; set; }

        /// <summary>
        /// True when the fee type has a maximum amount.
        /// </summary>
        public bool UseMaximumFeeAmount { get; set; }

        /// <summary>
        /// Maximum amount of the fee type.
        /// </summary>
        public decimal MaximumFeeAmount { get; set; }
    }
}
