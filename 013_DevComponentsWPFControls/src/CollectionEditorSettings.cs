using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the collection editor setting.
    /// </summary>
    public class CollectionEditorSettings : DialogWindowEditorSettings
    {
        #region Non-public Members
        /// <summary>
        /// Stays null until NewItemTypes is read, or until the params constructor assigns its
        /// array.
        /// </summary>
        private IList _NewItemTypes;
        #endregion

        #region Constructor
        public CollectionEditorSettings()
        {
            // Only the parameterless constructor turns sub properties on; the params overload
            // leaves this false.
            ShowPropertyGridSubProperties = true;
            DialogWindowTitle = "Collection Editor";
        }

        /// <summary>
        /// newItemTypes must contain at least one type, because the title is taken from the first
        /// one; an empty array throws an IndexOutOfRangeException.
        /// </summary>
        public CollectionEditorSettings(params Type[] newItemTypes)
        {
            // Stores the params array itself, which is fixed-size, so calling Add on NewItemTypes
            // afterwards throws.
            _NewItemTypes = newItemTypes;
            DialogWindowTitle = "Collection Editor: " + newItemTypes[0].Name;
        }
        #endregion

        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultCollectionEditorStyleKey; }
        }


        #region Initial Window Size
        /// <summary>
        /// The initial window size of the new item window
        /// </summary>
        public override Size InitialWindowMinSize
        {
            get
            {
                // A size set by the caller wins if either dimension is positive; otherwise the
                // default depends on the editor type: 275x325 for InPlaceSingleValue and 500x420
                // for all others.
                if (base.InitialWindowMinSize.Width > 0 || base.InitialWindowMinSize.Height > 0)
                    return base.InitialWindowMinSize;

                return EditorType != CollectionEditorType.InPlaceSingleValue ? new Size(500, 420) : new Size(275, 325);
            }
            set { base.InitialWindowMinSize = value; }
        }
        #endregion

        #region New Items Type
        /// <summary>
        /// A list of types that can be added to the collection.
        /// </summary>
        public IList NewItemTypes
        {
            // Creates an ArrayList on first read when no types were passed to the constructor.
            get { return _NewItemTypes ?? (_NewItemTypes = new ArrayList()); }
        }
        #endregion

        #region EditorType Property
        /// <summary>
        /// Gets or sets the type of the editor to show.
        /// </summary>
        public CollectionEditorType EditorType { get; set; }
        #endregion

        #region NewItemProvider Property

        /// <summary>
        /// Gets or sets the new item provider.
        /// </summary>
        /// <value>The new item provider.</value>
        public NewItemProvider NewItemProvider { get; set; }

        /// <summary>
        /// Gets the type of the new item provider.
        /// </summary>
        /// <value>The type of the new item provider.</value>
        public Type NewItemProviderType
        {
            get { return NewItemProvider == null ? null : NewItemProvider.GetType(); }
            // Setting a type creates a new provider instance right away; the type needs a public
            // parameterless constructor and must derive from NewItemProvider, or the cast throws.
            set { NewItemProvider = value == null ? null : (NewItemProvider) Activator.CreateInstance(value); }
        }

        #endregion

        #region ShowPropertyGridReadOnlyProperties

        /// <summary>
        /// Gets or sets whether read-only properties are shown on the property grid.
        /// </summary>
        public bool ShowPropertyGridReadOnlyProperties { get; set; }

        #endregion


        #region ShowPropertyGridSubProperties

        /// <summary>
        /// Gets or sets whether sub properties are shown on the property grid.
        /// </summary>
        public bool ShowPropertyGridSubProperties { get; set; }

        #endregion

        #region ShowPropertyGridHelpPanel

        /// <summary>
        /// Gets or sets whether a help panel is shown in the property grid collection editor.
        /// </summary>
        public bool ShowPropertyGridHelpPanel { get; set; }

        #endregion

        #region ShowPropertyGridSearchBox

        /// <summary>
        /// Gets or sets whether a search box button is shown in the property grid  
        /// property setting dialog window.
        /// </summary>
        public bool ShowPropertyGridSearchBox { get; set; }

        #endregion

        #region IsCollectionEditorReadOnly

        /// <summary>
        /// Gets or sets whether the collection editor is read-only.
        /// A read-only editor allows inspection of the collection without
        /// the ability to make changes to the underlying collection.
        /// </summary>
        public bool IsCollectionEditorReadOnly { get; set; }

        #endregion

        #region PropertyGridPropertyDefinitions Property

        private IList _PropertyGridPropertyDefinitions;

        /// <summary>
        /// Gets or sets the list of property definitions.
        /// </summary>
        /// <value>The property grid.</value>
        public IList PropertyGridPropertyDefinitions
        {
            get
            {
                // Never returns null; a typed, empty list is created on first read. Assigning null
                // resets it to a new list on the next read.
                if (_PropertyGridPropertyDefinitions == null)
                {
                    _PropertyGridPropertyDefinitions = new List<PropertyDefinition>();
                }
                return _PropertyGridPropertyDefinitions;
            }
            set { _PropertyGridPropertyDefinitions = value; }
        }

        #endregion

        #region DataFormFieldDescriptors Property
        private IList _DataFormFieldDescriptors;
        /// <summary>
        /// Gets or sets the fields to show on the data form.
        /// </summary>
        /// <value>The data form field descriptors.</value>
        /// <remarks>
        /// If no field descriptors are provided the data form generates 
        /// a set of default fields based on the available properties in 
        /// the current collection editor record.
        /// </remarks>
        public IList DataFormFieldDescriptors
        {
            // The same lazy rule applies: this never returns null, and an empty list means the
            // data form generates default fields.
            get { return _DataFormFieldDescriptors ?? (_DataFormFieldDescriptors = new List<DataFormFieldDescriptor>()); }
            set { _DataFormFieldDescriptors = value; }
        }
        #endregion
    }
}
