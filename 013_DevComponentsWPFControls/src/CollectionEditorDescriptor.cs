using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the editor descriptor for the collection type. It uses dialog window to provide rich interface for the collection editing.
    /// </summary>
    public class CollectionEditorDescriptor : DialogWindowEditorDescriptor
    {
        /// <summary>
        /// Default value is: "Collection Editor"
        /// </summary>
        public CollectionEditorDescriptor()
        {
            // These sizes replace the NaN defaults from the base constructor.
            this.ShowPropertyGridSubProperties = true;
            this.Title = "Collection Editor";
            this.WindowWidth = 600;
            this.WindowHeight = 500;
        }

        /// <summary>
        /// Represents the editor descriptor for the collection type. It uses dialog window to provide rich interface for the collection editing.
        /// </summary>
        /// <param name="newItemTypes">Defines the collection of types of the objects that can be added to a collection.</param>
        public CollectionEditorDescriptor(params Type[] newItemTypes)
            : this()
        {
            // The array is kept as given. The title is taken from the first type, so at least one
            // type must be passed.
            _NewItemTypes = newItemTypes;
            Title = "Collection Editor: " + newItemTypes[0].Name;
        }

        /// <summary>
        /// Create the style to be used for the editor to use (generate a DataTemplate for editing).
        /// </summary>
        /// <param name="property">The property instance.</param>
        /// <returns>A normal style or null if no additional style should be applied.</returns>
        public override Style GetEditorStyle(PropertyGridItem property)
        {
            // Same lookup as the base descriptor, but keyed on the collection editor style; an
            // already assigned DialogWindowStyle is kept.
            Style baseStyle = property.TryFindResource(PropertyGridEditor.DefaultCollectionEditorStyleKey) as Style;
            if (baseStyle == null)
                return null;

            if (DialogWindowStyle != null)
                return baseStyle;

            if (baseStyle.Resources.Contains("DialogWindowStyle"))
                DialogWindowStyle = baseStyle.Resources["DialogWindowStyle"] as Style;
            else if (baseStyle.BasedOn != null && baseStyle.BasedOn.Resources.Contains("DialogWindowStyle"))
                DialogWindowStyle = baseStyle.BasedOn.Resources["DialogWindowStyle"] as Style;

            return baseStyle;
        }

        private IList _NewItemTypes;
        /// <summary>
        /// Gets the collection of types of the objects that can be added to a collection.
        /// </summary>
        public IList NewItemTypes
        {
            get
            {
                // A list is created on demand when no types were given to the constructor.
                if (_NewItemTypes == null)
                    _NewItemTypes = new List<Type>();
                return _NewItemTypes;
            }
        }

        /// <summary>
        /// Gets or sets whether the read-only properties are displayed in the PropertyGrid in the item editor.
        /// </summary>
        public bool ShowPropertyGridReadOnlyProperties
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether subproperties are included in the PropertyGrid editing the selected collection item.
        /// </summary>
        public bool ShowPropertyGridSubProperties
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the Help panel will be visible in the PropertyGrid.
        /// </summary>
        public bool ShowPropertyGridHelpPanel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the automatic search filter Textbox at the top of the PropertyGrid will be visible.
        /// </summary>
        public bool ShowPropertyGridSearchBox
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the CollectionEditor is in read-only mode (doesnt allow adding/removing/moving items).
        /// </summary>
        public bool IsCollectionEditorReadOnly
        {
            get;
            set;
        }
    }
}
