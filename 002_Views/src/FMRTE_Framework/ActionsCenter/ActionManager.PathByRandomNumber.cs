using System;
using FMRTE_Framework.ActionsCenter.XML;

namespace FMRTE_Framework.ActionsCenter
{
    static partial class ActionManager
    {
        /// <summary>
        /// Obtém o path de uma action através do randomNumber dela.
        /// </summary>
        /// <param name="actionName"></param>
        /// <param name="expectedRandomNumber"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public static string getActionPathWithRandomNumber(string actionName, UInt32 expectedRandomNumber, DestinationType destinationType)
        {
            // While the container's method is Get, this fixed value is returned and the arguments
            // are not used.
            if (ActionManagerExporter.equals(ActionContainer.getActionInstance().getMethodUsed(), ActionContainer.ActionMethodUsed.Get))
                return "SVN-001";

            return getActionPathWithRandomNumberNonStatic(actionName, expectedRandomNumber, destinationType);
        }
    }
}
