namespace Welririx.CDR
{
    /// <summary>
    /// The type of an application.
    /// </summary>
    public class CommonApplicationType
    {
        /// <summary>
        /// Creates an empty application type.
        /// </summary>
        public CommonApplicationType()
        {
            ApplicationTypeKey = 1;
            ApplicationType = "";
            Description = "";
        }

        /// <summary>
        /// Key of the application type.
        /// </summary>
        public int ApplicationTypeKey { get; set; }

        /// <summary>
        /// Code of the application type.
        /// </summary>
        public string ApplicationType { get; set; }

        /// <summary>
        /// Description of the application type.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// True when applications of this type have a responsible account holder.
        /// </summary>
        public bool HasResponsibleAccountHolder { get; set; }
    }
}
