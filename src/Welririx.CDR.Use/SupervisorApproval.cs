using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// A supervisor's approval of a money action.
    /// </summary>
    public class SupervisorApproval : Component, ISupervisorApproval
    {
        #region Constructor
        /// <summary>
        /// Creates an empty approval.
        /// </summary>
        public SupervisorApproval()
        {
            Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The approving supervisor.
        /// </summary>
        public Supervisor Supervisor { get; private set; }

        /// <summary>
        /// The use application of the approved action.
        /// </summary>
        public IUseApplication UseApplication { get; set; }

        /// <summary>
        /// The supervisor's comments.
        /// </summary>
        public string Comments { get; set; }
        #endregion

        #region Component
        /// <summary>
        /// Loads the approving supervisor by user name; NoDataFound when no user name is given.
        /// </summary>
        public override Result LoadByKey()
        {
            Result result = Result.Success;
            if (Supervisor.UserName.Trim().Length > 0)
            {
                result = Supervisor.Load();
            }
            else
            {
                result = Result.NoDataFound;
            }
            return result;
        }

        /// <summary>
        /// Resets the approval.
        /// </summary>
        public override void Clear()
        {
            Supervisor = new Supervisor();
            UseApplication = new UseApplication();
            Comments = "";
        }
        #endregion
    }
}
