namespace DragDropListBox {
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// A picture.
    /// </summary>
    public class Picture {

        #region Properties (4) 


        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public Uri Location {
            // Setting these properties raises no change notification. Adds and removes inside
            // Pictures are observed because it is an ObservableCollection.
            get { return this.InnerLocation; }
            set { this.InnerLocation = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name {
            get { return this.InnerName; }
            set { this.InnerName = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description {
            get { return this.InnerDescription; }
            set { this.InnerDescription = value; }
        }


        #endregion Properties 
        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="Picture"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public Picture(Uri location, string name, string description) {
            // The values are stored as given. Nulls are accepted and nothing is validated.
            this.Location = location;
            this.Name = name;
            this.Description = description;
            // Every picture starts with an empty child collection rather than null. The setter can
            // still replace it.
            this.Pictures = new ObservableCollection<Picture>();
        }

        #endregion

        #region Fields (3) 

        /// <summary>
        /// The inner location
        /// </summary>
        private Uri InnerLocation;

        /// <summary>
        /// The inner name
        /// </summary>
        private string InnerName;

        /// <summary>
        /// The inner description
        /// </summary>
        private string InnerDescription;
        
        #endregion Fields 

        /// <summary>
        /// Gets or sets the pictures.
        /// </summary>
        /// <value>The pictures.</value>
        public ObservableCollection<Picture> Pictures
        {
            get { return InnerPictures; }
            // Replacing the collection sends no notice, so views bound to the old instance keep
            // showing it.
            set { InnerPictures = value; }
        }

        /// <summary>
        /// The inner pictures
        /// </summary>
        private ObservableCollection<Picture> InnerPictures;
    }
}
