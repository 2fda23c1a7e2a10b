/*
 * Option lookup by OptionName, using the default case-sensitive string comparison.
 */
using System.Collections.Generic;

namespace CybeVel.CommonExt
{
    public class MetaApplicationOptions: Dictionary<string, MetaApplicationOption>
    {

    }
}
