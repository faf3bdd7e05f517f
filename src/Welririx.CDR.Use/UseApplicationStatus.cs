namespace Welririx.CDR.Use
{
    /// <summary>
    /// The workflow status of a use application.
    /// </summary>
    public class UseApplicationStatus
    {
        /// <summary>
        /// Creates an empty status.
        /// </summary>
        public UseApplicationStatus()
        {
            Code = "";
        }

        /// <summary>
        /// Code of the status.
        /// </summary>
        public string Code { get; set; }
    }
}
