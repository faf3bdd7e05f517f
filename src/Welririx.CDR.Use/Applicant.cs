using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// An applicant of a use application.
    /// </summary>
    public class Applicant : Component, IApplicant
    {
        #region Constructor
        /// <summary>
        /// Creates an empty applicant.
        /// </summary>
        public Applicant()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the applicant.
        /// </summary>
        public int ApplicantKey { get; set; }

        /// <summary>
        /// Contact of the applicant.
        /// </summary>
        public Contact Contact { get; private set; }
        #endregion

        #region Component
        /// <summary>
        /// Loads the applicant by its key, with its contact.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            object contactKey = GetProvider().Scalar("SELECT contact_key FROM applicants WHERE applicant_key = @p0", ApplicantKey);
            Contact = new Contact();
            if (contactKey == null)
            {
                result = Result.NoDataFound;
            }
            else
            {
                Contact.ContactKey = GetProvider().GetInt(contactKey);
                result = Contact.LoadByKey();
            }
            return result;
        }

        /// <summary>
        /// Resets the applicant.
        /// </summary>
        public override void Clear()
        {
            ApplicantKey = 1;
            Contact = new Contact();
        }
        #endregion
    }
}
