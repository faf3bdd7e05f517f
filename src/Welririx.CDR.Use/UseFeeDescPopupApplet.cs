using System;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// Lists the fee types that match the fee type it is given: the caller gets the grid's state.
    /// </summary>
    public class UseFeeDescPopupApplet : ChildVisualApplet
    {
        #region Private Constants
        private const string m_FeeType = "FeeType";
        private const string m_GridId = "gFeeTypes";
        #endregion

        #region Applet Methods
        /// <summary>
        /// Opens the list of fee types matching the given one
        /// </summary>
        /// <param name="objKey">the IFeeType to match</param>
        /// <returns>Result</returns>
        public override Result InitView(object objKey)
        {
            CompList.Clear();
            CompList.Add(objKey as IFeeType, m_FeeType);
            return OpenModalWindow(PagePath + "/UseFeeDescPopup.aspx", 600, 400, "Fee Types");
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Returns the selected fee type to the caller
        /// </summary>
        /// <returns>Result</returns>
        public Result OnSelect()
        {
            GridState gsFeeTypes = GetControlValue(m_GridId) as GridState;
            if (gsFeeTypes == null || gsFeeTypes.SelectedRows.Count == 0)
            {
                return OpenMessageBox("There is no selected fee type");
            }
            return CloseModalView(true, new object[] { gsFeeTypes });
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
