/*
 * Extends the DevExpress scheduler's appointment form controller so that five Guid custom fields
 * can be edited on the appointment's working copy and then copied to the source appointment. Each
 * property reads its custom field from EditedAppointmentCopy and parses the field's text,
 * returning null when the field is missing, unparsable or Guid.Empty. Setters store the given
 * value unchanged. ApplyCustomFieldsValues writes all five properties onto SourceAppointment and
 * then runs the base logic. IsAppointmentChanged always returns true.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;

namespace CybeVel.WinFormExt
{
    public class MyAppointmentFormController : AppointmentFormController
    {
        public MyAppointmentFormController(SchedulerControl control, Appointment apt) : base(control, apt)
        {
        }
        public Guid? CustomGroupId
        {
            get
            {
                Guid result;
                result = Guid.Empty;

                // A null field fails the first check, so ToString is never reached. If the field
                // holds "abc", TryParse fails and the getter returns null. If it holds Guid.Empty,
                // the text parses but fails the last test, so it also returns null.
                if (this.EditedAppointmentCopy.CustomFields["CustomGroupId"] != null && Guid.TryParse(this.EditedAppointmentCopy.CustomFields["CustomGroupId"].ToString(), out result) && result != Guid.Empty)
                {
                    return result;
                }

                return null;
            }
            set
            {
                // Null is stored as given, and the getter reads it back as null.
                this.EditedAppointmentCopy.CustomFields["CustomGroupId"] = value;
            }
        }

        /// <summary>
        /// Same parse-and-null rules as CustomGroupId, keyed on "CustomClassId".
        /// </summary>
        public Guid? CustomClassId
        {
            get
            {
                Guid result;
                result = Guid.Empty;

                if (this.EditedAppointmentCopy.CustomFields["CustomClassId"] != null && Guid.TryParse(this.EditedAppointmentCopy.CustomFields["CustomClassId"].ToString(), out result) && result != Guid.Empty)
                {
                    return result;
                }

                return null;
            }
            set
            {
                this.EditedAppointmentCopy.CustomFields["CustomClassId"] = value;
            }
        }

        /// <summary>
        /// Same rules, keyed on "CustomCategoryId".
        /// </summary>
        public Guid? CustomCategoryId
        {
            get
            {
                Guid result;
                result = Guid.Empty;

                if (this.EditedAppointmentCopy.CustomFields["CustomCategoryId"] != null && Guid.TryParse(this.EditedAppointmentCopy.CustomFields["CustomCategoryId"].ToString(), out result) && result != Guid.Empty)
                {
                    return result;
                }

                return null;
            }
            set
            {
                this.EditedAppointmentCopy.CustomFields["CustomCategoryId"] = value;
            }
        }

        /// <summary>
        /// Same rules, keyed on "CustomTypeId".
        /// </summary>
        public Guid? CustomTypeId
        {
            get
            {
                Guid result;
                result = Guid.Empty;

                if (this.EditedAppointmentCopy.CustomFields["CustomTypeId"] != null && Guid.TryParse(this.EditedAppointmentCopy.CustomFields["CustomTypeId"].ToString(), out result) && result != Guid.Empty)
                {
                    return result;
                }

                return null;
            }
            set
            {
                this.EditedAppointmentCopy.CustomFields["CustomTypeId"] = value;
            }
        }

        /// <summary>
        /// Same rules, keyed on "CustomStatusId".
        /// </summary>
        public Guid? CustomStatusId
        {
            get
            {
                Guid result;
                result = Guid.Empty;

                if (this.EditedAppointmentCopy.CustomFields["CustomStatusId"] != null && Guid.TryParse(this.EditedAppointmentCopy.CustomFields["CustomStatusId"].ToString(), out result) && result != Guid.Empty)
                {
                    return result;
                }

                return null;
            }
            set
            {
                this.EditedAppointmentCopy.CustomFields["CustomStatusId"] = value;
            }
        }

        /// <summary>
        /// Reports the appointment as changed on every call, whatever the edited copy holds.
        /// </summary>
        public override bool IsAppointmentChanged()
        {
            bool result;

            result = true;

            return result;
        }

        protected override void ApplyCustomFieldsValues()
        {
            // Each value passes through its getter, so text that is unparsable or Guid.Empty on
            // the copy reaches the source as null rather than as raw text.
            SourceAppointment.CustomFields["CustomGroupId"] = CustomGroupId;
            SourceAppointment.CustomFields["CustomCategoryId"] = CustomCategoryId;
            SourceAppointment.CustomFields["CustomClassId"] = CustomClassId;
            SourceAppointment.CustomFields["CustomTypeId"] = CustomTypeId;
            SourceAppointment.CustomFields["CustomStatusId"] = CustomStatusId;
            // The base call comes last, so it runs after all five fields are set on the source.
            base.ApplyCustomFieldsValues();
        }
    }
}
