/*
 * Sets the visibility, enabled state, title and command ID of each ActionOption in the list from
 * control-property rows. LoadAll fills a metadata view for one control code and reads only
 * visibility. ApplySecurity reads the shared AppManager.DataSubjectAccess table and sets all four
 * properties. Both match a row by ControlCD equal to OptionName and act only when exactly one row
 * matches. The two lookups return the first option whose title or name matches exactly.
 */
using System;
using System.Data;
using System.Text;
using CybeVel.CommonExt.Scripting;

namespace CybeVel.CommonExt.Base
{
    public class ActionOptionList : System.Collections.Generic.List<ActionOption>
    {
        public void LoadAll(string metacontrolCD)
        {
            DataView view;
            MetaDataView vw = null;
            DataTable dst = new DataTable("Data");
            StringBuilder query = new StringBuilder();
            string SQL = "";
            // The statement text is a format string, so metacontrolCD replaces its placeholder
            // before FillView runs the query.
            vw = new MetaDataView("ControlListHieraychy");
            vw.GetMetaCommand();
            vw.MetaCommand.SQLStatement = string.Format(vw.MetaCommand.SQLStatement, metacontrolCD);
            vw.FillView();
            foreach (ActionOption action in this)
            {
                view = vw.View.AsEnumerable().Where((oControl) => oControl.Field<string>("ControlCD") == action.OptionName && oControl.Field<string>("Class") == "ACT" && oControl.Field<string>("Property") == "Visible").AsDataView();
                // Zero or several matching rows leave Visible as it was, so duplicate metadata
                // rows have no effect.
                if (view.Count == 1)
                {
                    // Only the text "1" makes the action visible; any other value, such as "0" or
                    // "true", hides it.
                    action.Visible = (view[0].Row["Value"].ToString() == "1");
                }
            }
        }

        public void ApplySecurity()
        {
            DataView view = null;
            foreach (ActionOption action in this)
            {
                // The rows are filtered again for every action, so each pass scans the whole
                // table.
                view = AppManager.DataSubjectAccess.AsEnumerable().Where((oControl) => oControl.Field<string>("ControlCD") == action.OptionName && oControl.Field<string>("Class") == "ACT" && oControl.Field<string>("Property") == "Visible").AsDataView();

                if (view.Count == 1)
                {
                    action.Visible = (view[0].Row["Value"].ToString() == "1");

                    // Titles are resolved only when a Visible row matched, so an action with no
                    // visibility row keeps its current title.
                    switch (AppManager.LocalizedBy)
                    {
                        case "Caption":
                            // This filter does not check Class, so a Caption row of any class with
                            // this ControlCD counts.
                            view = AppManager.DataSubjectAccess.AsEnumerable().Where((oControl) => oControl.Field<string>("ControlCD") == action.OptionName && oControl.Field<string>("Property") == "Caption").AsDataView();

                            if (view != null)
                            {
                                if (view.Count == 1)
                                {
                                    action.OptionTitle = view[0].Row["PropertyString"].ToString();
                                }
                            }

                            break;
                        default:
                            // This branch reads the description column from the Visible row found
                            // above; an index other than PRM or ALT leaves the title unchanged.
                            switch (AppOption.DescriptionColumnIndex)
                            {
                                case PropertyColIdx.PRM:// Principal

                                    action.OptionTitle = view[0].Row["ControlDescr_PRM"].ToString();
                                    break;

                                case PropertyColIdx.ALT:// Alternative 1

                                    action.OptionTitle = view[0].Row["ControlDescr_ALT"].ToString();
                                    break;
                            }

                            break;
                    }

                    // The placeholder is replaced with AppManager.ExportToMasterDB, whichever
                    // branch produced the title.
                    if (action.OptionTitle.IndexOf("<ExportToMasterDB>") >= 0)
                    {
                        action.OptionTitle = action.OptionTitle.Replace("<ExportToMasterDB>", AppManager.ExportToMasterDB);
                    }
                }

                view = AppManager.DataSubjectAccess.AsEnumerable().Where((oControl) => oControl.Field<string>("ControlCD") == action.OptionName && oControl.Field<string>("Class") == "ACT" && oControl.Field<string>("Property") == "Enabled").AsDataView();

                if (view.Count == 1)
                {
                    action.Enabled = (view[0].Row["Value"].ToString() == "1");
                }

                view = AppManager.DataSubjectAccess.AsEnumerable().Where((oControl) => oControl.Field<string>("ControlCD") == action.OptionName && oControl.Field<string>("Class") == "ACT" && oControl.Field<string>("Property") == "ActionCommandID").AsDataView();

                // The row must be unique and also have Sequence "1"; otherwise the command ID is
                // reset rather than left as it was.
                if (view.Count == 1 && view[0].Row["Sequence"].ToString() == "1")
                {
                    action.ActionCommandID = view[0].Row["Value"].ToString();
                }
                else
                {
                    // The empty Guid string stands for "no command" in place of null.
                    action.ActionCommandID = Guid.Empty.ToString();
                }
            }
        }

        /// <summary>
        /// Scans in list order and returns the first title that matches exactly (case-sensitive),
        /// or null if none does.
        /// </summary>
        public ActionOption GetActionOptionByTitle(string title)
        {
            foreach (ActionOption action in this)
            {
                if (action.OptionTitle == title)
                {
                    return action;
                }
            }

            return null;
        }

        /// <summary>
        /// Same linear scan as the title lookup, keyed on OptionName; duplicate names return the
        /// first.
        /// </summary>
        public ActionOption GetByName(string name)
        {
            foreach (ActionOption action in this)
            {
                if (action.OptionName == name)
                {
                    return action;
                }
            }

            return null;
        }
    }
}
