/*
 * Builds a fixed two-item list in the constructor and exposes it through Items: an "Exit" item
 * whose Id comes from ArrayTable.GetInt(12), followed by a "Previous" item with Id 1.
 */
using Norvatec.Windows;
using System.Collections.Generic;

namespace Views
{
    public class ItemProvider
    {
        private List<Item> items;

        public ItemProvider()
        {
            var list = new List<Item>();
            var item = new Item();
            item.Id = ArrayTable.GetInt(12);
            item.Title = "Exit";
            item.Description = "Exit the application";
            list.Add(item);
            Item item2 = new Item();
            item2.Id = 1;
            item2.Title = "Previous";
            item2.Description = "Previous page";
            list.Add(item2);
            this.items = list;
        }

        /// <summary>
        /// Items returns the provider's own list instance, so any caller that changes it changes
        /// the list for every other user.
        /// </summary>
        public List<Item> Items
        {
            get
            {
                return this.items;
            }
        }
    }
}
