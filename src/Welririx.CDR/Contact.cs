using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.CDR
{
    /// <summary>
    /// A person's name.
    /// </summary>
    public class ContactIdentity
    {
        /// <summary>
        /// Creates an empty name.
        /// </summary>
        public ContactIdentity()
        {
            FirstName = "";
            MiddleName = "";
            LastName = "";
        }

        /// <summary>
        /// First name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Middle name ("" when none).
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Last name.
        /// </summary>
        public string LastName { get; set; }
    }

    /// <summary>
    /// A contact: name and address.
    /// </summary>
    public class Contact : Component
    {
        #region Constructor
        /// <summary>
        /// Creates an empty contact.
        /// </summary>
        public Contact()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the contact.
        /// </summary>
        public int ContactKey { get; set; }

        /// <summary>
        /// Name of the contact.
        /// </summary>
        public ContactIdentity Identity { get; private set; }

        /// <summary>
        /// First address line.
        /// </summary>
        public string AddressLine1 { get; private set; }

        /// <summary>
        /// Second address line.
        /// </summary>
        public string AddressLine2 { get; private set; }

        /// <summary>
        /// City.
        /// </summary>
        public string City { get; private set; }

        /// <summary>
        /// State.
        /// </summary>
        public string State { get; private set; }

        /// <summary>
        /// Postal code.
        /// </summary>
        public string PostalCode { get; private set; }
        #endregion

        #region Component
        /// <summary>
        /// Loads the contact by its key.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            int key = ContactKey;
            DataTable rows = GetProvider().Query(
                "SELECT first_name, middle_name, last_name, address_line1, address_line2, city, state, postal_code " +
                "FROM contacts WHERE contact_key = @p0", key);
            Clear();
            ContactKey = key;
            if (rows.Rows.Count == 0)
            {
                result = Result.NoDataFound;
            }
            else
            {
                DataRow row = rows.Rows[0];
                Identity.FirstName = Converter.CastToString(row[0]);
                Identity.MiddleName = Converter.CastToString(row[1]);
                Identity.LastName = Converter.CastToString(row[2]);
                AddressLine1 = Converter.CastToString(row[3]);
                AddressLine2 = Converter.CastToString(row[4]);
                City = Converter.CastToString(row[5]);
                State = Converter.CastToString(row[6]);
                PostalCode = Converter.CastToString(row[7]);
            }
            return result;
        }

        /// <summary>
        /// Resets the contact.
        /// </summary>
        public override void Clear()
        {
            ContactKey = 1;
            Identity = new ContactIdentity();
            AddressLine1 = "";
            AddressLine2 = "";
            City = "";
            State = "";
            PostalCode = "";
        }
        #endregion
    }
}
