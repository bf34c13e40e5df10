using System;
using System.Collections.Generic;
using System.Reflection;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.ActionsCenter
{
    public partial class FMAction
    {
        /// <summary>
        /// Runs the action on the object at the address. originType is the kind of that object; an
        /// action meant for another kind of object is not run.
        /// </summary>
        private bool executeChangeAttributeByMemoryAddress(UInt32 address, String extra, DestinationType? originType)
        {
            Type destinationType = getTypeOfDestination(originType ?? _Destination);
            if (destinationType == null || destinationType != getTypeOfDestination())
                return false;

            return applyToGameObject(Activator.CreateInstance(destinationType, address));
        }

        /// <summary>
        /// Writes Value into the attribute the path names ("Condition", or "Group-Attribute" for an
        /// attribute of a group the object holds).
        /// </summary>
        private bool applyToGameObject(Object gameObject)
        {
            Object destination;
            PropertyInfo property = findPropertyAndDestination(gameObject, new List<String>(_Attribute.Split('-')), out destination);
            return property != null && executeChangeAttribute(property, destination) == ActionReturnType.ActionExecuted;
        }
    }
}
