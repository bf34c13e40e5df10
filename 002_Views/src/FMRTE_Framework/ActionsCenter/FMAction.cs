/*
 * Describes one reflective edit to a game object: the kind of target and its ID, the attribute
 * name, the new value as text, and an optional extra argument and bounds. The executeAction
 * overloads supply either stored or caller-given IDs. The private helpers turn a list of property
 * names into a PropertyInfo plus the object that owns it, then convert the text to the property's
 * type and write it. Integer values that start with + or - are added to the current value and
 * clamped by the bounds. XML serialization uses the element name Action.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Reflection;
using System.Collections.Generic;

using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Settings;
using System.Xml.Serialization;
using Newtonsoft.Json;
namespace FMRTE_Framework.ActionsCenter
{
    [Serializable]
    [XmlRoot("Action")]
    public partial class FMAction
    {
        /// <summary>
        /// Kind of target; getTypeOfDestination maps it to a game object type and
        /// getDestinationName maps it to a display label.
        /// </summary>
        private DestinationType _Destination;
        /// <summary>
        /// Target ID kept as text; the int constructor converts its argument with ToString.
        /// </summary>
        private String _DestinationID;
        private String _ExtraArg;
        private String _Attribute;
        private String _Value;
        /// <summary>
        /// Bounds are stored as text and parsed as integers only for relative + or - changes. Empty
        /// or null text parses to 0, which turns the upper bound off and makes the lower bound 0.
        /// </summary>
        private String _MaximumValue,_MinimumValue;



        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Here the bounds stay null, which
        /// parses the same as the empty strings the other constructors set.
        /// </summary>
        public FMAction()
        { }
        /// <summary>
        /// Leaves the destination ID and extra argument null, so executeAction() with no arguments
        /// passes null for both.
        /// </summary>
        public FMAction(DestinationType Dest, String att, String val)
        {
            _Destination = Dest;
            _Attribute = att;
            _Value = val;
            _MaximumValue = "";
            _MinimumValue = "";
        }

        public FMAction(DestinationType Dest, String att, String val, int destID)
        {
            _Destination = Dest;
            _Attribute = att;
            _Value = val;
            _DestinationID = destID.ToString();
            _MaximumValue = "";
            _MinimumValue = "";
            
        }
        public FMAction(DestinationType Dest, String att, String val, String destID)
        {
            _Destination = Dest;
            _Attribute = att;
            _Value = val;
            _DestinationID = destID;
            _MaximumValue = "";
            _MinimumValue = "";
            
        }
        public FMAction(DestinationType Dest, String att, String val, String destID, String extra)
        {
            _Destination = Dest;
            _Attribute = att;
            _Value = val;
            _DestinationID = destID;
            _ExtraArg = extra;
            _MaximumValue = "";
            _MinimumValue = "";
            
        }

        public DestinationType Destination
        {
            get { return _Destination; }
            set { _Destination = value; }
        }
        /// <summary>
        /// Several destination kinds share one object type: TeamPlayers resolves to Player,
        /// ClubStaffMembers and TeamStaffMembers to Staff, and HumanPlayer to Gamer. Any value not
        /// listed returns null.
        /// </summary>
        public Type getTypeOfDestination()
        {
            switch (_Destination)
            {
                case DestinationType.Player:
                case DestinationType.TeamPlayers:
                    return typeof(Player);
                case DestinationType.Staff:
                case DestinationType.ClubStaffMembers:
                case DestinationType.TeamStaffMembers:
                    return typeof(GameObjects.Staff);
                case DestinationType.Gamer:
                case DestinationType.HumanPlayer:
                    return typeof(Gamer);
                case DestinationType.PlayerStaff:
                    return typeof(PlayerStaff);
                case DestinationType.Club:
                    return typeof(Club);
                case DestinationType.Team:
                    return typeof(Team);
                case DestinationType.City:
                    return typeof(City);
                case DestinationType.Nation:
                    return typeof(Nation);
            }
            return null;
        }
        /// <summary>
        /// Same mapping as the instance overload but needs no FMAction; both switches must list the
        /// same cases to agree.
        /// </summary>
        static public Type getTypeOfDestination(DestinationType t)
        {
            switch (t)
            {
                case DestinationType.Player:
                case DestinationType.TeamPlayers:
                    return typeof(Player);
                case DestinationType.Staff:
                case DestinationType.ClubStaffMembers:
                case DestinationType.TeamStaffMembers:
                    return typeof(GameObjects.Staff);
                case DestinationType.Gamer:
                case DestinationType.HumanPlayer:
                    return typeof(Gamer);
                case DestinationType.PlayerStaff:
                    return typeof(PlayerStaff);
                case DestinationType.Club:
                    return typeof(Club);
                case DestinationType.Team:
                    return typeof(Team);
                case DestinationType.City:
                    return typeof(City);
                case DestinationType.Nation:
                    return typeof(Nation);
            }
            return null;
        }

        public String Attribute
        {
            get { return _Attribute; }
            set { _Attribute = value; }
        }

        public string MaximumValue
        {
            get { return _MaximumValue; }
            set { _MaximumValue = value; }
        }

        public string MinimumValue
        {
            get { return _MinimumValue; }
            set { _MinimumValue = value; }
        }


        public String Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        public string DestinationID
        {
            get { return _DestinationID; }
            set { _DestinationID = value; }
        }
        public string ExtraArg
        {
            get { return _ExtraArg; }
            set { _ExtraArg = value; }
        }

        public override string ToString()
        {
            // Lists destination, attribute and value only; ID, extra argument and bounds are left
            // out.
            return "<Action: Dest= " + _Destination + ", Attribute= " + _Attribute + ", Value= " + _Value;
        }

        /// <summary>
        /// Builds a label prefix that ends in a space so an ID can follow it. Gamer, PlayerStaff
        /// and any value not listed give an empty string.
        /// </summary>
        public String getDestinationName()
        {
            String name = "";
            switch (_Destination)
            {

                case DestinationType.Player:
                    name = "Player with ID (index) ";
                    break;
                case DestinationType.TeamPlayers:
                    name = "All players of the team with ID (index) ";
                    break;
                case DestinationType.City:
                    name = "City with ID (index) ";
                    break;
                case DestinationType.Club:
                    name = "Club with ID (index) ";
                    break;
                case DestinationType.HumanPlayer:
                    name = "HumanPlayer with ID (index) ";
                    break;
                case DestinationType.PlayerStaff:
                    name = "";
                    break;
                case DestinationType.Staff:
                    name = "Staff with ID (index) ";
                    break;
                case DestinationType.Team:
                    name = "Team with ID (index) ";
                    break;
                case DestinationType.Nation:
                    name = "Nation with ID (index) ";
                    break;
                case DestinationType.ClubStaffMembers:
                    name = "Club Staff Members with ID (club's index) ";

                    break;
                case DestinationType.TeamStaffMembers:
                    name = "Team Staff Members with ID (team's index) ";
                    break;

            }
            return name;
        }

        /// <summary>
        /// The executeAction overloads differ only in where the ID and extra argument come from:
        /// given arguments replace the stored DestinationID and ExtraArg, and omitted ones fall
        /// back to them.
        /// </summary>
        public bool executeAction(String destID, String extra)
        {
            return executeChangeAttribute(destID, extra);
        }

        /// <summary>
        /// Targets an object by memory address instead of ID, always passing the stored ExtraArg
        /// along with the caller's originType.
        /// </summary>
        public bool executeActionByMemoryAddress(UInt32 address, DestinationType? originType)
        {
            return executeChangeAttributeByMemoryAddress(address, _ExtraArg, originType);
        }
        public bool executeAction(String destID)
        {
            return executeChangeAttribute(destID, _ExtraArg);
        }
        public bool executeAction()
        {
            return executeChangeAttribute(_DestinationID, _ExtraArg);
        }

        /// <summary>
        /// result is reassigned on every pass, so it reports only the last player; an empty list
        /// returns false.
        /// </summary>
        private bool applyToPlayerList(List<Player> playerList)
        {
            bool result = false;
            foreach (Player player in playerList)
                result = applyToGameObject(player);
            return result;
        }

        /// <summary>
        /// Same pattern as applyToPlayerList: only the last staff member's result is returned, and
        /// an empty list gives false.
        /// </summary>
        private bool applyToStaffList(List<GameObjects.Staff> staffList)
        {
            bool result = false;
            foreach (GameObjects.Staff staff in staffList)
                result = applyToGameObject(staff);
            return result;
        }



        /// <summary>
        /// Writes Value into property on parent and returns one of three outcomes.
        /// ActionFailedReadOnly means the property has no setter or the Gamer is absent.
        /// ActionFailed means a step threw and the exception was logged. ActionExecuted covers
        /// every other case.
        /// </summary>
        private ActionReturnType executeChangeAttribute(PropertyInfo property, Object parent)
        {
            try
            {
                // Only parents whose type name is exactly Gamer are checked; for any other type
                // this flag is true.
                bool enableAction;

                // A human player is only edited while the loaded game still holds a gamer with its
                // ID; otherwise nothing is written and ActionFailedReadOnly is returned.
                if (parent.GetType().Name.Equals("Gamer"))
                {
                    //handle the non pure value objects
                    if (ObjectManager.Gamers.Exists(gamer => gamer.ID == ((Gamer)parent).ID))
                        enableAction = true;
                    else
                        enableAction = false;
                }
                else
                    enableAction = true;
                
                // Starts as the raw text and is replaced only by the computed result of a relative
                // change.
                String valueReplace = Value;
                // Both conditions must hold before any parsing; otherwise nothing is read from
                // parent.
                if (property.CanWrite && enableAction)
                {
                    // A null Value throws here and ends in ActionFailed through the catch below.
                    if (Value.Length > 0)
                    {
                        int val = 0;
                        // Int32.TryParse accepts a leading sign, so "+5" yields 5 and "-5" yields
                        // -5. Text such as "abc" skips the numeric path and goes to the type
                        // switch unchanged.
                        if (Int32.TryParse(Value, out val))
                        {
                            Object objVal = property.GetValue(parent, null);
                            int val2 = 0;
                            // The current value must also read as an integer. Non-numeric
                            // properties such as Boolean or DateTime keep the raw text, and a null
                            // current value throws and ends in ActionFailed.
                            if (Int32.TryParse(objVal.ToString(), out val2))
                            {
                                int maximum;
                                int minimum;

                                // A failed parse sets the out value to 0, which disables the upper
                                // cap and makes 0 the floor.
                                Int32.TryParse(MaximumValue, out maximum);
                                Int32.TryParse(MinimumValue, out minimum);
                                //calculus of the operation
                                if (Value[0] == '+' || Value[0] == '-')
                                {
                                    // Example: current 15, Value "+5", MaximumValue "18" gives 20,
                                    // which exceeds 18, so 18 is written. Current 15, Value "-20",
                                    // MinimumValue "" gives -5, which is below 0, so 0 is written.
                                    // An unsigned value such as "12" bypasses this and is written
                                    // unclamped.
                                    val = val2 + val;
                                    if (maximum > 0 && val > maximum)
                                        val = maximum;
                                    else
                                    if (val < minimum)
                                        val = minimum;
                                    valueReplace = "" + val;
                                }
                            }
                        }
                    }

                    // Values that do not parse for the property type, or fall outside its range
                    // (such as 300 for a Byte), are skipped without an error. Types not listed
                    // here (String, Decimal) are never written. Both cases still return
                    // ActionExecuted.
                    switch (property.PropertyType.Name)
                    {
                        // Boolean.TryParse accepts only true or false, in any letter case.
                        case "Boolean":
                            bool boolVal;
                            if (Boolean.TryParse(valueReplace, out boolVal))
                                property.SetValue(parent, boolVal, null);
                            break;
                        case "DateTime":
                            DateTime dateVal;
                            // The it-IT culture reads dates day first, so "03/04/2000" becomes 3
                            // April 2000.
                            if (DateTime.TryParse(valueReplace, CultureInfo.CreateSpecificCulture("it-IT")
                                                                , DateTimeStyles.None,
                                                                out dateVal))
                                property.SetValue(parent, dateVal, null);
                            break;
                        case "Decimal":
                            break;
                        case "SByte":
                            sbyte actionSbyte;
                            if (SByte.TryParse(valueReplace, out actionSbyte))
                            {
                                property.SetValue(parent, actionSbyte, null);
                            }
                            break;
                        case "Double":
                            double actionDbl;
                            if (Double.TryParse(valueReplace, out actionDbl))
                                property.SetValue(parent, actionDbl, null);
                            break;
                        case "Byte":
                            byte actionByte;
                            if (Byte.TryParse(valueReplace, out actionByte))
                            {
                                property.SetValue(parent, actionByte, null);
                            }
                            break;
                        case "Int16":
                            short int16Value;
                            if (Int16.TryParse(valueReplace, out int16Value))
                            {
                                property.SetValue(parent, int16Value, null);
                            }
                            break;
                        case "Int32":
                            int int32Value;
                            if (Int32.TryParse(valueReplace, out int32Value))
                            {
                                property.SetValue(parent, int32Value, null);
                            }
                            break;
                        case "Int64":
                            long int64Value;
                            if (Int64.TryParse(valueReplace, out int64Value))
                            {
                                property.SetValue(parent, int64Value, null);
                            }
                            break;
                    }

                }
                else
                {
                    return ActionReturnType.ActionFailedReadOnly;
                }
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error(e);
                return ActionReturnType.ActionFailed;
            }
            return ActionReturnType.ActionExecuted;
        }

        /// <summary>
        /// Resolves a property path given as a list of names. With one name the property is looked
        /// up on parent itself. With more, the first entry is skipped and each middle name moves
        /// the walk into that property's value, so the returned PropertyInfo belongs to
        /// destination. Example: ["", "Contract", "Wage"] returns the Wage property with
        /// destination set to parent.Contract.
        /// </summary>
        private PropertyInfo findPropertyAndObject(Object parent, List<String> properties, out Object destination)
        {
            Object auxDestParent = parent;
            Type destParent = parent.GetType();
            PropertyInfo property=null;
            if (properties.Count == 1)
            {
               
                property = destParent.GetProperty(properties[0]);
            }else
            {

                for (int propComp = 1; propComp < properties.Count; propComp++)//first is empty
                {
                    property = destParent.GetProperty(properties[propComp]);
                                       
                    if (propComp < properties.Count - 1)
                    {
                        auxDestParent = property.GetValue(auxDestParent, null);
                        destParent = auxDestParent.GetType();
                    }
                    
                    
                    
                }
            }
            // With no names, or a last name that matches no public property, property is null here
            // while destination is still set.
            destination = auxDestParent;
            return property;

        }
        /// <summary>
        /// Same walk as findPropertyAndObject, plus a fallback for a name that matches no property
        /// name.
        /// </summary>
        private PropertyInfo findPropertyAndObjectModified(Object parent, List<String> properties, out Object destination)
        {
            Object auxDestParent = parent;
            Type destParent = parent.GetType();
            PropertyInfo property = null;
            if (properties.Count == 1)
            {

                property = destParent.GetProperty(properties[0]);
            }
            else
            {

                for (int propComp = 1; propComp < properties.Count; propComp++)//first is empty
                {

                    property = destParent.GetProperty(properties[propComp]);
                    if (property == null)
                    {


                        //try to find in subclasses?
                        PropertyInfo[] allPInfo = destParent.GetProperties();
                        // The fallback takes the first public property whose type name equals the
                        // segment, so "Contract" can reach a Contract-typed property with another
                        // name. When several properties share that type, the one GetProperties
                        // lists first wins.
                        for (int i = 0; i < allPInfo.Length; i++)
                        {
                            if (allPInfo[i].PropertyType.Name.Equals(properties[propComp]))
                            {
                                property = allPInfo[i];
                                break;
                            }
                        }
                    }
                    
                    if (propComp < properties.Count - 1)
                    {
                        auxDestParent = property.GetValue(auxDestParent, null);
                        destParent = auxDestParent.GetType();
                    }

                    

                }
            }
            destination = auxDestParent;
            return property;

        }
        /// <summary>
        /// Matches the first name case-insensitively against parent's properties. properties must
        /// hold at least one name, and when more follow, the first is removed from the caller's own
        /// list. With no match the method returns null and actionDestination stays null.
        /// </summary>
        private PropertyInfo findPropertyAndDestination(Object parent, List<String> properties,out Object actionDestination)
        {
            
            Type destType = parent.GetType();
            actionDestination = null;
            PropertyInfo[] allPInfo = destType.GetProperties();
            for (int i = 0; i < allPInfo.Length; i ++)
            {
                if (allPInfo[i].Name.Equals(properties[0], StringComparison.CurrentCultureIgnoreCase))
                {
                    if (properties.Count > 1) 
                    {
                        
                        properties.RemoveAt(0);
                        Object obj = allPInfo[i].GetValue(parent, null);
                        Type t = allPInfo[i].PropertyType;

                        // A remaining path of one name uses the single-name branch of
                        // findPropertyAndObjectModified. Longer paths get the leading empty entry
                        // that the loop there skips, so ["Contract", "Clause", "Amount"] becomes
                        // ["", "Clause", "Amount"], walked from the Contract value.
                        List<String> path = new List<String>(properties);
                        if (path.Count > 1)
                            path.Insert(0, "");
                        PropertyInfo prop = findPropertyAndObjectModified(obj, path, out actionDestination);
                        return prop;
                       
                    }else
                    {
                        // A single name targets a property of parent itself, so parent is the
                        // object to write.
                        actionDestination = parent;
                        return allPInfo[i];
                    }
                }
            }
            return null;

        }


    }
}
