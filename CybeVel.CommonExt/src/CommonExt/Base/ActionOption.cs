using System;

namespace CybeVel.CommonExt.Base
{
    /// <summary>
    /// One context-menu action: its group (a separator starts where the group changes), its
    /// control code (OptionName, matched against the security profile by ActionOptionList), its
    /// title and handler. An option without a handler is shown as a sub-menu holding the options
    /// whose ParentActionOption is this one.
    /// </summary>
    public class ActionOption
    {
        public ActionOption()
        {
        }

        public ActionOption(string optionGroup, string optionName, string optionTitle, EventHandler eventHandler, bool enabled = true, bool visible = true, string indentLevelReference = null)
        {
            OptionGroup = optionGroup;
            OptionName = optionName;
            OptionTitle = optionTitle;
            EventHandler = eventHandler;
            Enabled = enabled;
            Visible = visible;
            IndentLevelReference = indentLevelReference;
        }

        public string OptionGroup { get; set; }
        public string OptionName { get; set; }
        public string OptionTitle { get; set; }
        public EventHandler EventHandler { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        /// <summary>Where the option appears: empty for everywhere, else a view tag, node level or meta query.</summary>
        public string IndentLevelReference { get; set; }
        public ActionOption ParentActionOption { get; set; }
        /// <summary>Command id from the security profile ("ActionCommandID" property), Guid.Empty when none.</summary>
        public string ActionCommandID { get; set; }
        public bool WithHandler
        {
            get { return EventHandler != null; }
        }
    }
}
