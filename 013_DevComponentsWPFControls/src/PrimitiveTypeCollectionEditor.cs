/*
 * Gives a WPF control for editing a list of simple values as text, and keeps the list and two text
 * forms in step. Setting Collection checks its type, fills CollectionType and
 * CollectionMemberType, and writes the delimited Text string. The template's TextBox shows one
 * element per line; when it loses focus after an edit, its lines are parsed into member values and
 * written back to the list. Text may also be parsed back when UpdateCollectionWhenTextChanges is
 * on. A shared _ShouldUpdateCollectionFromText flag stops the control's own Text writes from being
 * parsed back into the list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Windows.Controls.Primitives;
using System.Reflection;

namespace DevComponents.WPF.Controls
{
    ///<summary>
    /// Provides an editor container that you can use to edit primitive type
    /// collections (collections of simple types that can be parsed with Convert.ToxXXX methods)
    /// </summary>
    /// <remarks>
    /// This control takes any list that implements either IList or IList{T} and allows
    /// you to edit it's contents. 
    /// </remarks>
    [DesignTimeVisible(false)]
    public class PrimitiveTypeCollectionEditor:Control
    {
        static PrimitiveTypeCollectionEditor()
        {

            // A string is itself an IEnumerable of chars but is not an editable list, so the
            // coerce step turns any string value into null.
            CollectionProperty = DependencyProperty.Register("Collection", typeof(IEnumerable), typeof(PrimitiveTypeCollectionEditor), new PropertyMetadata(null,
                 (s, e) => ((PrimitiveTypeCollectionEditor)s).HandleCollectionChanged(e.NewValue),
                (s, v) => v is string ? null : v));

            // When CollectionType is cleared while a collection is set, the coerce step brings it
            // back to the collection's runtime type, so the type follows the instance.
            CollectionTypeProperty = DependencyProperty.Register("CollectionType", typeof(Type), typeof(PrimitiveTypeCollectionEditor), new PropertyMetadata(null,
                (s,e)=>((PrimitiveTypeCollectionEditor)s).HandleCollectionTypeChanged((Type)e.NewValue),
                (s,v)=>
                {
                    if(v==null)
                    {
                        object col;
                        if((col=s.GetValue(CollectionProperty))!=null)
                            return col.GetType();
                    }
                    return v;
                }));

            // This has no change callback; HandleCollectionTypeChanged fills it from
            // CollectionType, and it may also be set or bound from outside.
            CollectionMemberTypeProperty=DependencyProperty.Register("CollectionMemberType",typeof(Type),typeof(PrimitiveTypeCollectionEditor),new PropertyMetadata(null));

            EmptyTextProperty = DependencyProperty.Register("EmptyText", typeof(string), typeof(PrimitiveTypeCollectionEditor), new PropertyMetadata(null));
            // Changing the delimiter rebuilds Text at once from the current collection.
            TextDelimiterProperty = DependencyProperty.Register("TextDelimiter", typeof(string), typeof(PrimitiveTypeCollectionEditor), new PropertyMetadata("; ",(s,e)=>((PrimitiveTypeCollectionEditor)s).HandleTextDelimiterChanged()));
            // A Text change is parsed back into the collection only under the conditions checked
            // in HandleTextChanged.
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(PrimitiveTypeCollectionEditor), new PropertyMetadata(null, (s,e)=>((PrimitiveTypeCollectionEditor)s).HandleTextChanged((string)e.NewValue)));
            TrimWhiteSpaceProperty = DependencyProperty.Register("TrimWhiteSpace", typeof(bool), typeof(PrimitiveTypeCollectionEditor), new UIPropertyMetadata(false));
            UpdateCollectionWhenTextChangesProperty = DependencyProperty.Register("UpdateCollectionWhenTextChanges", typeof(bool), typeof(PrimitiveTypeCollectionEditor), new PropertyMetadata(false));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PrimitiveTypeCollectionEditor), new FrameworkPropertyMetadata(typeof(PrimitiveTypeCollectionEditor)));

        }

        /// <summary>
        /// Identifies the Collection dependency property.
        /// </summary>
        public static readonly DependencyProperty CollectionProperty;
        /// <summary>
        /// Get or sets the instance of collection that is being edited.
        /// </summary>
        public IEnumerable Collection
        {
            get { return (IEnumerable)GetValue(CollectionProperty); }
            // SetCurrentValue changes the value without replacing a binding set on the property,
            // so bound sources stay attached.
            set { SetCurrentValue(CollectionProperty, value); }
        }

        /// <summary>
        /// Identifies the CollectionType dependency property.
        /// </summary>
        public static readonly DependencyProperty CollectionTypeProperty;
        /// <summary>
        /// Gets or sets the type of the collection.
        /// </summary>
        public Type CollectionType
        {
            get { return (Type)GetValue(CollectionTypeProperty); }
            set { SetCurrentValue(CollectionTypeProperty, value); }
        }

        /// <summary>
        /// Identifies the CollectionMemberType dependency property.
        /// </summary>
        public static readonly DependencyProperty CollectionMemberTypeProperty;
        /// <summary>
        /// Gets or sets the CollectionMemberType.
        /// </summary>
        public Type CollectionMemberType //CollectionMemberType is it's own property so that we can have bindings to it in XAML
        {
            get { return (Type)GetValue(CollectionMemberTypeProperty); }
            set { SetCurrentValue(CollectionMemberTypeProperty,value); }
        }

        /// <summary>
        /// Identifies the EmptyText dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyTextProperty;
        /// <summary>
        /// Gets or sets the text that will be assigned to Text property when collection is empty. This property is used to initialize Text property when collection is empty.
        /// </summary>
        public string EmptyText
        {
            get { return (string)GetValue(EmptyTextProperty); }
            set { SetValue(EmptyTextProperty, value); }
        }

        /// <summary>
        /// Identifies the TextDelimeter dependency property.
        /// </summary>
        public static readonly DependencyProperty TextDelimiterProperty;
        /// <summary>
        ///  Gets or sets the value used to delimit the text of elements of a collection in a Text string representation of a 
        ///  collection. The default value is "; " (semi-colon with space).
        /// </summary>
        public string TextDelimiter
        {
            get { return (string)GetValue(TextDelimiterProperty); }
            set { SetValue(TextDelimiterProperty, value); }
        }

        /// <summary>
        /// Identifies the Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty;
        /// <summary>
        /// Gets or sets Text of the collection.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Identifies the TrimWhiteSpace dependency property.
        /// </summary>
        public static readonly DependencyProperty TrimWhiteSpaceProperty;
        /// <summary>
        /// When TrimWhiteSpace is true, trims white space before collection of string elements is created.
        /// </summary>
        public bool TrimWhiteSpace
        {
            get { return (bool)GetValue(TrimWhiteSpaceProperty); }
            set { SetCurrentValue(TrimWhiteSpaceProperty, value); }
        }

        /// <summary>
        /// Identifies the UpdateCollectionWhenTextChanges dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateCollectionWhenTextChangesProperty;
        /// <summary>
        /// Gets or sets whether Collection property should be updated when Text changes.
        /// </summary>
        public bool UpdateCollectionWhenTextChanges
        {
            get { return (bool)GetValue(UpdateCollectionWhenTextChangesProperty); }
            set { SetValue(UpdateCollectionWhenTextChangesProperty, value); }
        }

        /// <summary>
        /// Hooks up the optional ResizeThumb and TextBox template parts; either may be absent, and
        /// each is null-checked.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            //Implement thumb functionality
            var resizeThumb = (GetTemplateChild("ResizeThumb") as Thumb);
            if (resizeThumb != null)
                resizeThumb.DragDelta += (s, e) =>
                {
                    // A drag to the left (negative HorizontalChange) widens the control and a drag
                    // down makes it taller; for example ActualWidth 200 with a change of -20 gives
                    // 220, never below MinWidth.
                    this.Width = Math.Max(MinWidth, this.ActualWidth - e.HorizontalChange);
                    this.Height = Math.Max(MinHeight, this.ActualHeight + e.VerticalChange);
                };


            _TextBox = GetTemplateChild("TextBox") as TextBox;
            if(_TextBox!=null)
            {
                // The box is filled from the collection once it has loaded.
                _TextBox.Loaded+=(a,b)=>PopulateTextBox();
                _TextBox.LostFocus+=(a,b)=>
                {
                    // Edits are committed to the collection only on focus loss and only when the
                    // text changed since the last fill or write.
                    if(_IsDirty)
                        WriteCollection();
                };
                _TextBox.TextChanged+=(a,b)=>
                {
                    // This also fires when PopulateTextBox sets the text, which is why that method
                    // clears the flag after writing.
                    _IsDirty=true;
                };
            }
            
        }
        protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            // Focus is passed on only when the control itself receives it, not when one of its
            // children does, so focus reaches the text box without looping.
            if(e.NewFocus==this && _TextBox!=null)
                System.Windows.Input.Keyboard.Focus(_TextBox);
        }

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Escape throws away uncommitted edits by refilling the box from the collection.
                PopulateTextBox();
            }
        }
        private void HandleTextDelimiterChanged()
        {
            WriteText();
        }

        private void HandleTextChanged(string newText)
        {
            // The flag is false while WriteText sets Text, so the control's own output is not
            // parsed back into the collection.
            if(!UpdateCollectionWhenTextChanges || !_ShouldUpdateCollectionFromText)
                return;
            WriteCollectionFromText(newText);
        }

        private void WriteCollectionFromText(string newText)
        {
            // StringSplitOptions.None keeps empty entries: with delimiter "; ", "1; 2; 3" gives
            // "1","2","3", and "a; ; b" gives "a","","b". Text without the exact delimiter, such
            // as "1;2", stays a single entry.
            string[] items = string.IsNullOrEmpty(newText) ? new string[0] : newText.Split(new string[] { (TextDelimiter) }, StringSplitOptions.None);
            // Entries are converted to a non-string member type; entries that fail to convert are skipped.
            Type memberType=CollectionMemberType;
            List<object> values=new List<object>();
            foreach(string item in items)
            {
                // With no member type, or string members, each entry is kept as is, empty ones
                // included; for a number type an empty entry fails to convert and is dropped.
                if(memberType==null || memberType==typeof(string)) { values.Add(item); continue; }
                try { values.Add(Convert.ChangeType(item, memberType)); }
                catch(FormatException) {}
                catch(OverflowException) {}
            }
            // A non-null list is passed, so WriteCollection does not read the text box; the box is
            // then refilled to show the result.
            WriteCollection(values);
            PopulateTextBox();
        }

        /// <summary>
        /// Runs after the new value is stored; a non-null value that fails the list check throws,
        /// and a null one leaves Text unchanged because WriteText returns early.
        /// </summary>
        private void HandleCollectionChanged(object newCollection)
        {
            if (newCollection!=null)
            {
                Type newType = newCollection.GetType();

                if(!IsTypeValidForCollection(newType))
                    throw new InvalidOperationException("The value of Collection property must be an IList or generic IList.");

                // Setting the type first runs HandleCollectionTypeChanged, so CollectionMemberType
                // is current before WriteText runs.
                CollectionType=newType;
            }
            WriteText();
        }

        private void HandleCollectionTypeChanged(Type newType)
        {
            if(newType != null)
            {
                Type newMemberType = newType.GetCollectionMemberType();
                // An existing member type is kept if it accepts the new one; for example a member
                // type of object stays when the new collection holds int, and int is replaced when
                // the new member type is string.
                if (CollectionMemberType==null || !CollectionMemberType.IsAssignableFrom(newMemberType))
                    CollectionMemberType=newMemberType;
                // Text entered before any collection existed is turned into a collection now that
                // its type is known; Text equal to EmptyText counts as empty and is skipped.
                if(Collection==null && UpdateCollectionWhenTextChanges && Text!=null && Text!=EmptyText)
                {
                    WriteCollectionFromText(Text);
                }
            }
            else
            {
                // Clearing the collection type also clears the member type, so CreateValuesList
                // returns null afterward.
                CollectionMemberType=null;
                return;
            }
            
        }

        /// <summary>
        /// A type must pass IsList; when no collection is set, it must also be an array or have a
        /// parameterless constructor, because CreateCollection and WriteArray can only create
        /// instances of those.
        /// </summary>
        private bool IsTypeValidForCollection(Type type)
        {
            if(type==null || !(type.IsList()))
                return false;
            if(Collection!=null)
                return true;
            if(type.IsArray)
                return true;
            return type.GetConstructor(Type.EmptyTypes)!=null;
        }

        private void PopulateTextBox()
        {
            if(_TextBox==null)
                return;
            IEnumerable col=Collection;
            if(col!=null)
            {
                StringBuilder sb=new StringBuilder();
                // Each element goes on its own line through its ToString; for example 1, 2, 3
                // become "1", "2" and "3" separated by line breaks, which CreateValuesList later
                // splits apart.
                foreach(object o in col)
                {
                    if(sb.Length>0)
                        sb.AppendLine();
                    sb.Append(o);
                }
                _TextBox.Text=sb.ToString();
                _TextBox.CaretIndex=_TextBox.Text.Length;
            }
            else
            {
                _TextBox.Text=string.Empty;
            }
            // This must come after setting the text, because the TextChanged handler has just
            // marked the box dirty.
            _IsDirty=false;
        }

        private void WriteText()
        {
            IEnumerable col=Collection;
            if(col==null)
                return;
            string delimiter=TextDelimiter;
            StringBuilder sb=new StringBuilder();
            foreach(object o in col)
            {
                if(sb.Length>0)
                    sb.Append(delimiter);
                sb.Append(o);
            }
            // Guards against HandleTextChanged parsing this Text back into the collection; a
            // collection with no elements shows EmptyText, e.g. delimiter "; " and elements 1, 2
            // give "1; 2".
            _ShouldUpdateCollectionFromText = false;
            Text=sb.Length>0?sb.ToString():EmptyText;
            _ShouldUpdateCollectionFromText=true;
        }

        private void WriteCollection(IList valuesList=null)
        {
            if(CollectionType==null)
                return;
            // With no list given, the values are parsed from the text box lines.
            if(valuesList==null)
                valuesList=CreateValuesList();

            if(_IsCreatorOfCollection)
            {
                // A collection the control created itself is dropped to null when emptied, and
                // Text is reset to EmptyText under the same re-entry guard WriteText uses.
                if(valuesList==null || valuesList.Count==0)
                {
                    this.Collection=null;
                    _ShouldUpdateCollectionFromText=false;
                    Text=EmptyText;
                    _ShouldUpdateCollectionFromText=true;
                    return;
                }
            }
            // Arrays are checked first because an array also implements the non-generic IList, yet
            // cannot change length in place.
            if(CollectionType.IsArray)
            {
                WriteArray(valuesList);
            }
            else if(CollectionType.IsGenericList())
            {
                WriteGenericList(valuesList);
            }
            else if(CollectionType.IsList())
            {
                WriteNonGenericList(valuesList);
            }
            
            // Text is rebuilt after the elements are written, since a Collection assignment inside
            // the writers may already have produced Text from a new, still unfilled instance.
            WriteText();
            _IsDirty=false;
        }

        private void WriteArray(IList values)
        {
            Array col=Collection as Array;
            if(values==null)
                values=new object[0];
            // A matching length is overwritten in place; otherwise a new array of
            // CollectionMemberType is made, e.g. an int[3] with two values becomes a new int[2].
            if(col==null || col.Length!=values.Count)
            {
                _IsCreatorOfCollection=true;
                col=Array.CreateInstance(CollectionMemberType,values.Count);
                // Assigning Collection runs HandleCollectionChanged before the loop fills the
                // elements.
                this.Collection=col;
            }
            for(int i=0; i<values.Count;i++)
            {
                object o=values[i];
                col.SetValue(o,i);
            }
        }

        private void WriteGenericList(IList values)
        {
            IEnumerable col=Collection;
            if(col==null)
            {
                Collection=col=CreateCollection();
            }
            if(col==null)
                return;
            // dynamic lets Count, Insert, Add and RemoveAt bind to the generic list's own members
            // at run time.
            dynamic list=col;


            if(values==null || values.Count==0)
            {
                list.Clear();
                return;
            }
            for(int i=0; i<values.Count;i++)
            {
                dynamic el=values[i];
                // Where an element differs, the new value is inserted ahead of it and the old one
                // shifts right; the tail trim below then removes the surplus. For example [1,2,3]
                // with values [1,3] becomes [1,3,2,3] and then [1,3].
                if(list.Count>i)
                {
                    if(!el.Equals(list[i]))
                        list.Insert(i, el);
                }
                else
                {
                    list.Add(el);
                }
            }
            // Walking backward removes everything past values.Count without shifting the indexes
            // still to be removed.
            for(int i=list.Count - 1; i >= values.Count; i--)
            {
                list.RemoveAt(i);
            }
        }

        private void WriteNonGenericList(IList values)
        {
            IEnumerable col=Collection;
            if(col==null)
            {
                Collection=col=CreateCollection();
            }
            // A null result here, from a type CreateCollection could not build, ends the write
            // without change.
            IList list= col as IList;
            if(list == null)
                return;
            if(values==null || values.Count==0)
            {
                list.Clear();
                return;
            }

            for(int i=0; i<values.Count;i++)
            {
                if(list.Count>i)
                {
                    // This compares object references, so boxed values and separate string
                    // instances count as different and are inserted; the tail trim still leaves
                    // the list equal to values.
                    if(list[i]!=values[i])
                        list.Insert(i,values[i]);
                }
                else
                {
                    list.Add(values[i]);
                }
            }
            // Removes the surplus left by inserts and any old elements beyond the new count.
            for(int i=list.Count - 1; i >= values.Count; i--)
            {
                list.RemoveAt(i);
            }
        }

        //create empty collection
        private IEnumerable CreateCollection()
        {
            Type type=CollectionType;
            if(type==null)
                return null;
            IEnumerable newCollection=null;
            // Only types with a parameterless constructor are built; others yield null and the
            // list writers return without change.
            if(type.GetConstructor(Type.EmptyTypes)!=null)
            {
                newCollection=(IEnumerable)Activator.CreateInstance(CollectionType);
                // Marks the instance as created here, so WriteCollection may later set it back to
                // null when it is emptied.
                _IsCreatorOfCollection=true;
                return newCollection;
            }
            
            return newCollection;
        }
        private IList CreateValuesList()
        {
            Type type=CollectionMemberType;
            if(type==null)
                return null;

            // Empty box text yields null, which WriteCollection treats as no values.
            if(string.IsNullOrEmpty(_TextBox.Text))
                return null;
            bool isString=type==typeof(string);
            // A List of the member type is built through reflection and filled through dynamic, so
            // each converted value goes to Add with its runtime type.
            var listType= typeof(List<>).MakeGenericType(new Type[] { type });
            dynamic valuesList=Activator.CreateInstance(listType);
            // Splitting on '\n' alone leaves a trailing '\r' on Windows line breaks; string
            // members strip it below and other types lose it in Trim.
            string[] values=_TextBox.Text.Split('\n');
            foreach(string value in values)
            {
                if(isString)
                {
                    string d=value.TrimEnd('\r');
                    if(TrimWhiteSpace)
                    {
                        d=d.Trim();
                        // Without TrimWhiteSpace, blank lines are kept as empty strings.
                        if (string.IsNullOrWhiteSpace(d)) continue;
                    }
                    valuesList.Add(d);
                }
                else
                {
                    string s=value.Trim();
                    if(string.IsNullOrWhiteSpace(s)) continue;
                    dynamic sv;
                    try
                    {
                        // Convert.ChangeType parses with the current culture; an entry that fails
                        // to parse or overflows the type is skipped, e.g. int lines "1", "", "x",
                        // "3" give 1 and 3.
                        sv = Convert.ChangeType(s, type);
                        valuesList.Add(sv);
                    }
                    catch(FormatException) {}
                    catch (OverflowException) { }
                }
            }
            return valuesList;
        }

        /// <summary>
        /// The template's text box, or null when the template has none; PopulateTextBox checks for
        /// null, but CreateValuesList reads it directly.
        /// </summary>
        private TextBox _TextBox;
        /// <summary>
        /// True once this control has allocated the current collection itself, through
        /// CreateCollection or WriteArray; it lets WriteCollection replace an emptied collection
        /// with null.
        /// </summary>
        private bool _IsCreatorOfCollection;
        /// <summary>
        /// Set on each text box edit and cleared on fill or write, so focus loss commits only real
        /// edits.
        /// </summary>
        private bool _IsDirty;
        /// <summary>
        /// Turned off while the control assigns Text itself, so those assignments are not parsed
        /// back into the collection.
        /// </summary>
        private bool _ShouldUpdateCollectionFromText = true;
    }
    
}
