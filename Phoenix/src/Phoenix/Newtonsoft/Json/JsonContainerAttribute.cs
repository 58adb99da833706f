/*
 * Abstract attribute base that holds the settings shared by the JSON container attributes: an Id,
 * a title, a description and whether object references are preserved. Subclasses pass the Id
 * through the protected string constructor. The other values are set as named arguments on the
 * attribute.
 */
using System;

namespace Phoenix.Newtonsoft.Json
{
    /// <summary>
    /// The base class for <see cref="JsonObjectAttribute"/>, <see cref="JsonArrayAttribute"/> and <see cref="JsonDictionaryAttribute"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    public abstract class JsonContainerAttribute : Attribute
    {
        /// <summary>
        /// Kept nullable so that "never set" stays distinguishable from an explicit false.
        /// IsReference reports null as false, while code in the assembly that reads this field
        /// directly still sees null.
        /// </summary>
        internal bool? _isReference;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether to preserve object references.
        /// </summary>
        /// <value>
        /// 	<c>true</c> to keep object reference; otherwise, <c>false</c>.
        /// </value>
        public bool IsReference
        {
            get { return _isReference ?? false; }
            set { _isReference = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonContainerAttribute"/> class.
        /// </summary>
        protected JsonContainerAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonContainerAttribute"/> class with the specified container Id.
        /// </summary>
        /// <param name="id">The container Id.</param>
        protected JsonContainerAttribute(string id)
        {
            Id = id;
        }
    }
}
