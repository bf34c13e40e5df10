/*
 * Plain data holders with settable properties: a ServerData bundles one Header of identifying
 * strings, a list of Action entries and a list of game names. No logic runs here, and both lists
 * stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace FMRTE_Framework.Tracking
{
    public class Header
    {
        public Header()
        {

        }
        public string MachineID { get; set; }
        public string KeyID { get; set; }
        public string FMRTEVersion { get; set; }
        public string FMVersion { get; set; }
    }
    public class Action
    {
        public Action()
        {

        }
        public string ID { get; set; }
        public ActionTypes ActionType { get; set; }
        public string ExtraParams { get; set; }
        public int Count { get; set; }
    }
    public class ServerData
    {
        public ServerData()
        {

        }
        public List<Action> Actions { get; set; }
        public Header Header { get; set; }
        public List<string> Games { get; set; }
    }
}
