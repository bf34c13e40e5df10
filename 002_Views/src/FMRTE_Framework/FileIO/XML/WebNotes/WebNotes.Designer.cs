using System;

namespace FMRTE_Framework.FileIO.XML.WebNotes
{
    #region WebNotesCollection
    /// <summary>
    /// <para>
    /// Represents a strongly typed collection of WebNote objects.
    /// </para>
    /// </summary>
    [Serializable()]
    public class WebNotesCollection : System.Collections.CollectionBase {
        /// <summary>
        /// <para>
        /// Returns bool.
        /// </para>
        /// </summary>
        public virtual bool IsSynchronized {
            get {
                return false;
            }
        }
        /// <summary>
        /// <para>
        /// Returns object.
        /// </para>
        /// </summary>
        public virtual object SyncRoot {
            get {
                return List.SyncRoot;
            }
        }
        /// <param name="array">
        /// <para>
        /// Type: <see cref="WebNote"/>
        /// </para>
        /// </param>
        /// <param name="index">
        /// <para>
        /// Type: <see cref="System.Int32"/>
        /// </para>
        /// </param>
        public virtual void CopyTo(
                        WebNote[] array, 
                        int index) {
            List.CopyTo(array, index);
        }
        /// <summary>
        /// <para>
        /// Returns <see cref="bool"/>.
        /// </para>
        /// </summary>
        public virtual bool IsFixedSize {
            get {
                return false;
            }
        }
        /// <summary>
        /// <para>
        /// Returns <see cref="bool"/>.
        /// </para>
        /// </summary>
        public virtual bool IsReadOnly {
            get {
                return false;
            }
        }
        /// <summary>
        /// <para>
        /// Gets or sets a <see cref="WebNote"/> in a specified index.
        /// </para>
        /// <para>
        /// Returns <see cref="WebNote"/>.
        /// </para>
        /// </summary>
        /// <param name="index">
        /// <para>
        /// Type: <see cref="System.Int32"/>
        /// </para>
        /// </param>
        public virtual WebNote this[int index] {
            get {
                return ((WebNote)(List[index]));
            }
            set {
                List[index] = value;
            }
        }
        /// <summary>
        /// <para>
        /// Inserts a <see cref="WebNote"/> object into the collection.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="WebNote"/>
        /// </para>
        /// </param>
        public virtual void Add(WebNote entity) {
            if ((Contains(entity) == false)) {
                List.Add(entity);
            }
        }
        /// <summary>
        /// <para>
        /// Checks for the existence of a <see cref="WebNote"/> object.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="WebNote"/>
        /// </para>
        /// </param>
        public virtual bool Contains(WebNote entity) {
            return List.Contains(entity);
        }
        /// <summary>
        /// <para>
        /// Gets the index of the specified <see cref="WebNote"/> object.
        /// </para>
        /// <para>
        /// Returns <see cref="System.Int32"/>.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="WebNote"/>
        /// </para>
        /// </param>
        public virtual int IndexOf(WebNote entity) {
            return List.IndexOf(entity);
        }
        /// <summary>
        /// <para>
        /// Removes the specified <see cref="WebNote"/> object.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="WebNote"/>
        /// </para>
        /// </param>
        public virtual void Remove(WebNote entity) {
            if (Contains(entity)) {
                List.Remove(entity);
            }
        }
        /// <summary>
        /// <para>
        /// Inserts a <see cref="WebNote"/> object at the specified index.
        /// </para>
        /// </summary>
        /// <param name="index">
        /// <para>
        /// Type: <see cref="System.Int32"/>
        /// </para>
        /// </param>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="WebNote"/>
        /// </para>
        /// </param>
        public virtual void Insert(
                        int index, 
                        WebNote entity) {
            List.Insert(index, entity);
        }
    }
    #endregion WebNotesCollection
    
    #region UpdateItemCollection
    /// <summary>
    /// <para>
    /// Represents a strongly typed collection of UpdateItem objects.
    /// </para>
    /// </summary>
    [Serializable()]
    public class UpdateItemCollection : System.Collections.CollectionBase {
        /// <summary>
        /// <para>
        /// Returns bool.
        /// </para>
        /// </summary>
        public virtual bool IsSynchronized {
            get {
                return false;
            }
        }
        /// <summary>
        /// <para>
        /// Returns object.
        /// </para>
        /// </summary>
        public virtual object SyncRoot {
            get {
                return List.SyncRoot;
            }
        }
        /// <param name="array">
        /// <para>
        /// Type: <see cref="UpdateItem"/>
        /// </para>
        /// </param>
        /// <param name="index">
        /// <para>
        /// Type: <see cref="System.Int32"/>
        /// </para>
        /// </param>
        public virtual void CopyTo(
                        UpdateItem[] array, 
                        int index) {
            List.CopyTo(array, index);
        }
        /// <summary>
        /// <para>
        /// Returns <see cref="bool"/>.
        /// </para>
        /// </summary>
        public virtual bool IsFixedSize {
            get {
                return false;
            }
        }
        /// <summary>
        /// <para>
        /// Returns <see cref="bool"/>.
        /// </para>
        /// </summary>
        public virtual bool IsReadOnly {
            get {
                return false;
            }
        }
        /// <summary>
        /// <para>
        /// Gets or sets a <see cref="UpdateItem"/> in a specified index.
        /// </para>
        /// <para>
        /// Returns <see cref="UpdateItem"/>.
        /// </para>
        /// </summary>
        /// <param name="index">
        /// <para>
        /// Type: <see cref="System.Int32"/>
        /// </para>
        /// </param>
        public virtual UpdateItem this[int index] {
            get {
                return ((UpdateItem)(List[index]));
            }
            set {
                List[index] = value;
            }
        }
        /// <summary>
        /// <para>
        /// Inserts a <see cref="UpdateItem"/> object into the collection.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="UpdateItem"/>
        /// </para>
        /// </param>
        public virtual void Add(UpdateItem entity) {
            if ((Contains(entity) == false)) {
                List.Add(entity);
            }
        }
        /// <summary>
        /// <para>
        /// Checks for the existence of a <see cref="UpdateItem"/> object.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="UpdateItem"/>
        /// </para>
        /// </param>
        public virtual bool Contains(UpdateItem entity) {
            return List.Contains(entity);
        }
        /// <summary>
        /// <para>
        /// Gets the index of the specified <see cref="UpdateItem"/> object.
        /// </para>
        /// <para>
        /// Returns <see cref="System.Int32"/>.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="UpdateItem"/>
        /// </para>
        /// </param>
        public virtual int IndexOf(UpdateItem entity) {
            return List.IndexOf(entity);
        }
        /// <summary>
        /// <para>
        /// Removes the specified <see cref="UpdateItem"/> object.
        /// </para>
        /// </summary>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="UpdateItem"/>
        /// </para>
        /// </param>
        public virtual void Remove(UpdateItem entity) {
            if (Contains(entity)) {
                List.Remove(entity);
            }
        }
        /// <summary>
        /// <para>
        /// Inserts a <see cref="UpdateItem"/> object at the specified index.
        /// </para>
        /// </summary>
        /// <param name="index">
        /// <para>
        /// Type: <see cref="System.Int32"/>
        /// </para>
        /// </param>
        /// <param name="entity">
        /// <para>
        /// Type: <see cref="UpdateItem"/>
        /// </para>
        /// </param>
        public virtual void Insert(
                        int index, 
                        UpdateItem entity) {
            List.Insert(index, entity);
        }
    }
    #endregion UpdateItemCollection
}
