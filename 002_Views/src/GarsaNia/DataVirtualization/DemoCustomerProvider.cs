namespace GARSANIA.DataVirtualization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Collections;
    using FMRTE_Framework.GameObjects;

    /// <summary>
    /// Defines the <see cref="T:GARSANIA.DataVirtualization.IItemsProvider"/> that provides a list of players for the virtualization
    /// </summary>
    public class DemoCustomerProvider : IItemsProvider<FMRTE_Framework.GameObjects.Player>
    {
        #region Fields (2) 

        /// <summary>
        /// The count
        /// </summary>
        private readonly int _count;

        /// <summary>
        /// The fetch delay
        /// </summary>
        private readonly int _fetchDelay;

        /// <summary>
        /// The list is held by reference, so later changes to it show up in FetchRange.
        /// </summary>
        List<FMRTE_Framework.GameObjects.Player> result;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="DemoCustomerProvider"/> class.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="fetchDelay">The fetch delay.</param>
        /// <param name="r">The players.</param>
        public DemoCustomerProvider(int count, int fetchDelay, List<FMRTE_Framework.GameObjects.Player> r)
        {
            this._count = count;
            this._fetchDelay = fetchDelay;
            result = r;
        }

        #endregion Constructors 

        #region Public Methods (2) 

        /// <summary>
        /// Fetches the total number of players
        /// </summary>
        /// <returns>The total number of players available</returns>
        public int FetchCount()
        {
            // This is the count given to the constructor and is not checked against the list
            // length.
            return this._count;
        }

        /// <summary>
        /// Fetches a range of players
        /// </summary>
        /// <param name="startIndex">The start index</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public IList<FMRTE_Framework.GameObjects.Player> FetchRange(int startIndex, int count)
        {
            // A new list is built on each call, so callers can change the page without touching
            // the source list.
            List<FMRTE_Framework.GameObjects.Player> m_Items = new List<FMRTE_Framework.GameObjects.Player>();
            
            for (int i = startIndex; i < startIndex + count; i++)
            {
                // Indices past the end are skipped, so a tail page is short: start 90, count 20 on
                // 100 players gives 10 items.
                if (i < result.Count)
                    m_Items.Add(result[i]);
            }
            
            return m_Items;
        }

        #endregion Public Methods 
    }

}
