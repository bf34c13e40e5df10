using System;
using System.Collections.Generic;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.GameObjects;

namespace Views
{
    /// <summary>
    /// A player's saved history points: the attribute values kept at each date, for the charts.
    /// </summary>
    internal sealed class AttributeWatcher
    {
        public AttributeWatcher(Player player)
        {
            Entries = HistoryIO.historyData(player);
        }

        public Dictionary<DateTime, Dictionary<string, object>> Entries { get; }
    }
}
