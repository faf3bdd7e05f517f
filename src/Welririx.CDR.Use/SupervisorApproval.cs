using System;
using Welririx.Core.AccessControl;

namespace Welririx.CDR.Use
{
    /// <summary>
    /// A supervisor's approval of a money action.
    /// </summary>
    public class SupervisorApproval : ISupervisorApproval
    {
        #region Constructor
        /// <summary>
        /// Creates an empty approval.
        /// </summary>
        public SupervisorApproval()
        {
            Supervisor = new Supervisor();
            UseApplication = new UseApplication();
            Comments = "";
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
    }
}
