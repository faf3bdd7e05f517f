using System;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// Lists the use applications for picking one: the caller gets the grid's state.
    /// </summary>
    public class UseApplicationsPopupApplet : ChildVisualApplet
    {
        #region Private Constants
        private const string m_Use = "UseApplication";
        private const string m_GridId = "gApplications";
        #endregion

        #region Applet Methods
        /// <summary>
        /// Creates the use application that lists the applications
        /// </summary>
        /// <returns>Result</returns>
        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();
            CompList.Clear();
            CompList.Add(NewComponent("Welririx.CDR.Use.UseApplication", Context.CurrentUser), m_Use);
            return result;
        }

        /// <summary>
        /// Opens the list of use applications
        /// </summary>
        /// <param name="objKey">not used</param>
        /// <returns>Result</returns>
        public override Result InitView(object objKey)
        {
            return OpenModalWindow(PagePath + "/UseApplicationsPopup.aspx", 600, 400, "Use Applications");
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Returns the selected application to the caller
        /// </summary>
        /// <returns>Result</returns>
        public Result OnSelect()
        {
            GridState gsApplications = GetControlValue(m_GridId) as GridState;
            if (gsApplications == null || gsApplications.SelectedRows.Count == 0)
            {
                return OpenMessageBox("There is no selected application");
            }
            return CloseModalView(true, new object[] { gsApplications });
        }

        /// <summary>
        /// Returns nothing to the caller
        /// </summary>
        /// <returns>Result</returns>
        public Result OnCancel()
        {
            return CloseModalView(false, null);
        }
        #endregion
    }
}
