/*
 * Event data that carries the identifier of an LOV together with cascading details: the grid
 * lookup editor that owns the cascade, the name of the cascading member and an optional cascading
 * value, plus an optional cancel argument.
 */
namespace CybeVel.WinFormExt {
    using System;

public class LOVArgs :EventArgs
{
        public DevExpress.XtraEditors.GridLookUpEdit CascadingOwner
        {
            set;
            get;
        }

        public string CascadingLOVMember
        {
            set;
            get;
        }
        /// <summary>
        /// Nullable, so a handler can tell an unset cascading value from a real Guid.
        /// </summary>
        public Guid? CascadingValue
        {
            set;
            get;
        }

        public Guid LOVID
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null when the four-argument constructor is used.
        /// </summary>
        public System.ComponentModel.CancelEventArgs CancelEventArgument
        {
            set;
            get;
        }

        public LOVArgs(Guid lovID, string CascadingMember, DevExpress.XtraEditors.GridLookUpEdit lookUpEdit, Guid? cascadingValue)  {
            this.LOVID = lovID;
            this.CascadingLOVMember = CascadingMember;
            this.CascadingOwner = lookUpEdit;
            this.CascadingValue = cascadingValue;
        }
        /// <summary>
        /// Sets the same four properties as the constructor above, and also keeps the cancel
        /// argument.
        /// </summary>
        public LOVArgs(Guid lovID, string CascadingMember, DevExpress.XtraEditors.GridLookUpEdit lookUpEdit, Guid? cascadingValue, System.ComponentModel.CancelEventArgs e) {
            this.LOVID = lovID;
            this.CascadingLOVMember = CascadingMember;
            this.CascadingOwner = lookUpEdit;
            CascadingValue = cascadingValue;
            this.CancelEventArgument = e;
        }
}
}
