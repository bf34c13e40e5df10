using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using FMRTE_Framework.GameObjects;
using System.Xml;

namespace FMRTE_Framework.ActionsCenter
{
    public partial class ActionList
    {
        /// <summary>
        /// Saves the actions to the specified filename.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public void saveActions(string filename)
        {
            try{
                using(TextWriter actWriter = new StreamWriter(filename))
                {
                    // The whole text is built first and then written in one call, one line per
                    // action, in list order.
                    StringBuilder sbOut = new StringBuilder();
                    foreach (FMAction act in _Actions){
                        sbOut.AppendLine(makeActionString(act));
                    }
                    actWriter.Write(sbOut.ToString());
                    actWriter.Flush();
                }
            }catch(Exception ex){
            }
        }
        /// <summary>
        /// Creates an action from the string.
        /// </summary>
        /// <param name="curActDef">The current act definition.</param>
        /// <param name="parseError">The parse error.</param>
        /// <returns></returns>
        private FMAction createActFromString(string curActDef, out string parseError)
        {
            parseError = "";
            StringBuilder errors = new StringBuilder();
            string[] delimiters = { Settings.ACTION_VARIABLES_LOADED_DELIM };
            string[] delimiters2 = { Settings.ACTIONS_DELIM };
            // StringSplitOptions.None keeps empty fields, so each field stays at its fixed
            // position.
            string[] curActParts = curActDef.Split(delimiters, StringSplitOptions.None);
            int u; int w;
            // A line without the condition prefix returns null and leaves parseError empty.
            if (curActDef.StartsWith(Settings.CONDITION_TEXT_PREFIX))
            {
                // The first field must split into more than one piece on ACTIONS_DELIM; a single
                // piece is reported as an error.
                if (curActParts[0].Split(delimiters2, StringSplitOptions.None).Length > 1)
                {
                    foreach (string chk in curActParts[0].Split(delimiters2, StringSplitOptions.None))
                    {
                        if (int.TryParse(chk, out u))
                        {
                            errors.AppendLine(Errors.ERR_ACT_PARSE_FLAGCHK_INVALID);
                            // Stopping here adds this error at most once, even if several pieces
                            // are numeric.
                            break;
                        }
                    }
                }
                else
                {
                    errors.AppendLine(Errors.ERR_ACT_PARSE_FLAGCHK_INVALID);
                }
                // Compared case-insensitively, so any casing of Settings.NULL is reported.
                if (curActParts[1].Equals(Settings.NULL, StringComparison.InvariantCultureIgnoreCase)) //Action Destination NULL
                {
                    errors.AppendLine(Errors.ERR_ACT_PARSE_DESTTYPE_INVALID);
                }
                if (String.IsNullOrEmpty(curActParts[2])) //Action Destination MISSING
                {
                    errors.AppendLine(Errors.ERR_ACT_PARSE_DESTTYPE_INVALID);
                }
                if (!int.TryParse(curActParts[3], out w))
                {
                    errors.AppendLine(Errors.ERR_ACT_PARSE_RESULT_INVALID);
                }
                // Every check runs before this point, so parseError can hold several messages, one
                // per line.
                if (errors.Length > 0)
                {
                    parseError = errors.ToString();
                    return null;
                }
                else
                {
                    return new FMAction((DestinationType)Convert.ToInt32(curActParts[1]), curActParts[2], (ScriptResult)Convert.ToInt32(curActParts[3]), curActParts[4]);
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Makes the string for the action from an Action
        /// </summary>
        /// <param name="curAct">The current act.</param>
        /// <returns></returns>
        private string makeActionString(FMAction curAct)
        {
            string prefix = "";
            // The destination only chooses the prefix; the line stores its reference, result and
            // parameters.
            DestinationType currentType = curAct.Destination;
            switch (currentType)
            {
                case DestinationType.NULL_ACTION:
                    prefix = Settings.CONDITION_TEXT_PREFIX;
                    break;
                default:
                    break;

            }
            string[] sOut = {prefix, Settings.ACTION_VARIABLES_LOADED_DELIM, 
                                    curAct.DestinationRef, Settings.ACTION_VARIABLES_LOADED_DELIM, 
                                    ((int) curAct.Result).ToString(), Settings.ACTION_VARIABLES_LOADED_DELIM, 
                                    curAct.ResultParamters};
            // A Result of 3, for example, is written as the text "3".
            prefix = String.Concat(sOut);
            return prefix;
        }
    }
}
