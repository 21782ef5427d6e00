/*
 * Wraps a CollectionViewGroup as a view model that exposes its name, child count, bottom-level
 * flag and a collection of child wrappers, and can be refreshed in place when the view regroups.
 * The constructor stores the nesting level and then calls UpdateGroup. UpdateGroup copies the
 * group's values through change-notifying setters and looks up the column grouped at this level.
 * It then either creates the child GroupWrapperCollection at Level + 1 or passes the new items to
 * the existing one. A grouped-column change raises GroupedColumnChanged and a notice for the
 * header, and a name change also announces DisplayName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    [Browsable(false)]
    public class CollectionViewGroupWrapper : ViewModelBase
    {
        #region Internal Implementation

        internal CollectionViewGroupWrapper(CollectionViewGroup group, int level, ColumnDefinitionCollection columns)
        {
            // Level must be set before UpdateGroup, because both the grouped-column lookup and the
            // child collection's level are derived from it.
            Level = level;
            UpdateGroup(group, columns);
        }

        /// <summary>
        /// Raised by the GroupedColumn setter only when the column actually changes, carrying the
        /// old and the new column.
        /// </summary>
        internal event EventHandler<PropertyValueChangedEventArgs<ColumnDefinition>> GroupedColumnChanged;

        #endregion

        #region Public Properties

        public int Level { get; private set; }

        public ColumnDefinition GroupedColumn
        {
            get { return _GroupedColumn; }
            private set
            {
                var oldValue = _GroupedColumn;
                // SetPropertyValue returns false for an unchanged value, so assigning the same
                // column again raises neither the event nor the header notice.
                if (!SetPropertyValue(value, ref _GroupedColumn, "GroupedColumn"))
                {
                    return;
                }

                var handler = GroupedColumnChanged;
                if (handler != null)
                {
                    handler(this, new PropertyValueChangedEventArgs<ColumnDefinition>(oldValue, value));
                }
                // GroupedColumnHeader is computed from GroupedColumn, so its change has to be
                // announced by hand.
                OnPropertyChanged("GroupedColumnHeader");
            }
        }

        public object Name
        {
            get
            {
                return _Name;
            }
            private set
            {
                if (SetPropertyValue(value, ref _Name, "Name"))
                {
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        public int ChildCount
        {
            get { return _ChildCount; }
            private set { SetPropertyValue(value, ref _ChildCount, "ChildCount"); }
        }

        public bool IsBottomLevel
        {
            get { return _IsBottomLevel; }
            private set { SetPropertyValue(value, ref _IsBottomLevel, "IsBottomLevel"); }
        }

        public IEnumerable<object> Items
        {
            get { return _Items; }
        }

        public object GroupedColumnHeader
        {
            get
            {
                return GroupedColumn == null ? null : GroupedColumn.Header;
            }
        }

        public virtual object DisplayName
        {
            // Falls back to the group's Name when there is no grouped column or its header is
            // null; with a column whose Header is "City" the display name is "City", not the group
            // value.
            get { return GroupedColumnHeader ?? Name; }
        }

        #endregion

        #region Methods

        internal void UpdateGroup(CollectionViewGroup group, ColumnDefinitionCollection columns)
        {
            ChildCount = group.Items.Count;
            IsBottomLevel = group.IsBottomLevel;

            if (columns != null)
            {
                // When columns is null the previous GroupedColumn is kept.
                GroupedColumn = columns.GetGroupedColumn(Level);
            }

            Name = group.Name;

            if (_Items == null)
            {
                // Children sit one level deeper, so a group at level 0 builds its child wrappers
                // at level 1.
                _Items = new GroupWrapperCollection(group.Items, columns, Level + 1, group.IsBottomLevel);
            }
            else
            {
                // Reusing the existing collection keeps child wrappers that are already built,
                // matched by name, and the collection raises Reset instead of being replaced.
                _Items.Update(group.Items, group.IsBottomLevel);
            }
        }

        #endregion

        #region Data

        private GroupWrapperCollection _Items;
        private object _Name;
        private int _ChildCount;
        private bool _IsBottomLevel;
        private ColumnDefinition _GroupedColumn;

        #endregion
    }
}
