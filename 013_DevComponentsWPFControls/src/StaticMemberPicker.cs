/*
 * A list or combo-style picker fills itself through reflection with the values of a class's static
 * properties, such as the brushes on Brushes, and keeps the selected item in step with Value.
 * Changes to ClassType or MemberType, and initialization, rebuild the items. Selecting an item
 * sets Value. Setting Value marks the matching item, updates ValueString and moves logical focus
 * to it. Value may also be a string, which is matched against each item value's ToString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DepObj = System.Windows.DependencyObject;

namespace DevComponents.WPF.Controls
{

[DesignTimeVisible(false)]
public class StaticMemberPicker: SelectableItemBox {

/// <summary>
/// Supplies the class to read when ClassType is unset. The member type, given directly or inferred
/// from Value, is looked up here, so a Brush value lists the properties of Brushes.
/// </summary>
public static readonly Dictionary<Type, Type> KnownClassTypes=
	new Dictionary<Type, Type> {
		{ typeof(FontStyle), typeof(FontStyles) },
		{ typeof(FontWeight), typeof(FontWeights) },
		{ typeof(FontStretch), typeof(FontStretches) },
		{ typeof(System.Windows.Media.Color), typeof(System.Windows.Media.Colors) },
		{ typeof(System.Windows.Media.Brush), typeof(System.Windows.Media.Brushes) }
	};

/// <summary>
/// Passed to GetProperties. The default lists public static properties, whose values are later read
/// with a null target.
/// </summary>
public static readonly DependencyProperty BindingFlagsProperty=
	DependencyProperty.Register("BindingFlags",
		typeof(BindingFlags), typeof(StaticMemberPicker),
		new PropertyMetadata(BindingFlags.Static|BindingFlags.Public));

[
	Category(nameof(StaticMemberPicker)),
	Browsable(true),
	Description("Binding flags used to generate the list of properties from the ClassType.")]
public BindingFlags BindingFlags {
	get{ return (BindingFlags)GetValue(BindingFlagsProperty); }
	set{ SetValue(BindingFlagsProperty, value); }
}

/// <summary>
/// A change rebuilds the item list. Before initialization the rebuild returns at once, and
/// OnInitialized performs it instead.
/// </summary>
public static readonly DependencyProperty ClassTypeProperty=
	DependencyProperty.Register("ClassType", typeof(Type), typeof(StaticMemberPicker),
		new PropertyMetadata(null,
		(DependencyObject s, DependencyPropertyChangedEventArgs e)=> {
			((StaticMemberPicker)s).CreateItemsFromClassType();
		}));

[
	Browsable(true),
	Category(nameof(StaticMemberPicker)),
	Description("The Type of the class which defines the static members to be listed.")]
public Type ClassType{
	get{ return (Type)GetValue(ClassTypeProperty); }
	set{ SetValue(ClassTypeProperty, value); }
}

public static readonly DependencyProperty EmulationModeProperty=
	EnumPicker.EmulationModeProperty.AddOwner(typeof(StaticMemberPicker),
		new UIPropertyMetadata(EnumPickerEmulationMode.ListBox));

[
	Category(nameof(StaticMemberPicker)),
	Browsable(true),
	Description("Determines whether the control is presented as a combo box or a list box.")]
public EnumPickerEmulationMode EmulationMode{
	get{ return (EnumPickerEmulationMode)GetValue(EmulationModeProperty); }
	// SetCurrentValue changes the value without replacing a binding or local value already set on
	// the property.
	set{ SetCurrentValue(EmulationModeProperty, value); }
}

public static readonly DependencyProperty MemberTypeProperty=
	DependencyProperty.Register("MemberType", typeof(Type), typeof(StaticMemberPicker),
		new PropertyMetadata(null, (DependencyObject s, DependencyPropertyChangedEventArgs e)=> {
			((StaticMemberPicker)s).CreateItemsFromClassType();
		}));

[
	Category(nameof(StaticMemberPicker)),
	Browsable(true),
	Description("The Type of the property or class member. If this value is unset, it will be infered from the value of Value, if set.")]
public Type MemberType {
	get{ return (Type)GetValue(MemberTypeProperty); }
	set{ SetValue(MemberTypeProperty, value); }
}

public static readonly DependencyProperty ValueProperty=
	DependencyProperty.Register("Value", typeof(object), typeof(StaticMemberPicker),
		new PropertyMetadata(null, (DependencyObject s, DependencyPropertyChangedEventArgs e)=> {
			((StaticMemberPicker)s).HandleValueChanged(e.NewValue);
		}) );

[
	Category(nameof(StaticMemberPicker)),
	Browsable(true),
	Description("The currently selected value.")]
public object Value{
	get{ return GetValue(ValueProperty); }
	set{ SetValue(ValueProperty, value); }
}

public static readonly DependencyProperty ValueStringProperty=
	DependencyProperty.Register("ValueString", typeof(string), typeof(StaticMemberPicker),
		new UIPropertyMetadata((PropertyChangedCallback)null));

[
	Category(nameof(StaticMemberPicker)),
	Browsable(true),
	Description("The string representation of Value.")]
public string ValueString {
	get{ return (string)GetValue(ValueStringProperty); }
	set{ SetCurrentValue(ValueStringProperty, value); }
}

static StaticMemberPicker() {
	DefaultStyleKeyProperty.OverrideMetadata(typeof(StaticMemberPicker),
		new FrameworkPropertyMetadata(typeof(StaticMemberPicker)));
}

protected override void OnInitialized(EventArgs e) {

	base.OnInitialized(e);
	// The property callbacks skip building while the control is uninitialized, so values set in
	// markup produce a single build here.
	CreateItemsFromClassType();
}

protected override DepObj GetContainerForItemOverride() {
	return new SelectableItem();
}

/// <summary>
/// Enter on a focused element inside an item raises a Click routed event with that item's container
/// as the source, then marks the key handled.
/// </summary>
protected override void OnKeyDown(KeyEventArgs e) {

	base.OnKeyDown(e);

	if (e.Key!=Key.Return)
		return;

	var element=Keyboard.FocusedElement as UIElement;

	if (element==null)
		return;

	var item=ContainerFromElement(element);

	if (item==null)
		return;

	RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, item));
	e.Handled=true;
}

/// <summary>
/// With no items yet, a non-string value only fills MemberType when it is unset, and that change
/// rebuilds the list. With items present, IsSelected is rewritten on every item, which clears
/// earlier selections. If several items match, the last one sets ValueString and focus.
/// </summary>
void HandleValueChanged(object newValue) {

	if (!HasItems) {

		if (newValue!=null&&MemberType==null&&!(newValue is string))
			MemberType=newValue.GetType();

		return;
	}

	StaticMemberPickerValue selectedMember=null;
	var stringParam=newValue as string;

	if (stringParam!=null) {

		foreach (StaticMemberPickerValue item in Items) {

			// Strings are compared with each item value's ToString, not with its name or display
			// name.
			item.IsSelected=item.Value!=null&&item.Value.ToString()==stringParam;

			if (item.IsSelected)
				selectedMember=item;
		}
	}
	else {

		foreach (StaticMemberPickerValue item in Items) {
			
			item.IsSelected=object.Equals(item.Value, newValue);

			if (item.IsSelected)
				selectedMember=item;
		}
	}

	if (selectedMember!=null) {

		ValueString=selectedMember.DisplayName;

		// ContainerFromItem gives null while no container has been generated, and focus is then
		// left alone.
		var element=ItemContainerGenerator.ContainerFromItem(selectedMember) as UIElement;

		if (element!=null)
			System.Windows.Input.FocusManager.SetFocusedElement(this, element);
	}
}

/// <summary>
/// The member type comes from MemberType, otherwise from a non-string Value. The class comes from
/// ClassType, otherwise from KnownClassTypes by member type. With neither, the list stays empty.
/// </summary>
void CreateItemsFromClassType() {

	if (!IsInitialized)
		return;

	if (HasItems)
		Items.Clear();

	var memberType=MemberType;

	if (memberType==null&&Value!=null&&!(Value is string))
		memberType=Value.GetType();

	var classType=ClassType;

	if (classType==null) {

		if (memberType==null||!KnownClassTypes.ContainsKey(memberType))
			return;

		classType=KnownClassTypes[memberType];
	}

	var properties=classType.GetProperties(BindingFlags);

	foreach (var propertyInfo in properties) {

		// Assignability admits subtypes, so a MemberType of Brush keeps SolidColorBrush
		// properties. Without a member type, every property is listed.
		if (memberType!=null&&!memberType.IsAssignableFrom(propertyInfo.PropertyType))
			continue;

		var value=propertyInfo.GetValue(null, null);

		// A value equal to one already listed is skipped, so properties returning equal values
		// appear once, under whichever property reflection returned first.
		if (EquivalentValueExists(value))
			continue;

		var item=new StaticMemberPickerValue {
			Value=value,
			Name=propertyInfo.Name
		};

		// The display name comes from the value's DisplayMemberPath property if it is a string,
		// then from a DisplayNameAttribute on the property, then from the property name.
		if (value!=null) {

			var displayMemberPath=DisplayMemberPath;

			if (!String.IsNullOrWhiteSpace(displayMemberPath))
				item.DisplayName=value.GetPropertyValue(displayMemberPath) as string;
		}

		if (item.DisplayName==null) {

			var displayNameAttribute=
				propertyInfo.
				GetCustomAttributes(typeof(DisplayNameAttribute), false).
				FirstOrDefault() as DisplayNameAttribute;

			item.DisplayName=
				displayNameAttribute!=null?
				displayNameAttribute.DisplayName:
				item.Name;
		}

		// Preselects the item that matches the current Value, using the same string or Equals rule
		// as HandleValueChanged.
		if (Value is string?
			item.Value!=null&&item.Value.ToString()==(string)Value:
			Equals(item.Value, Value)) {
			item.IsSelected=true;
			ValueString=item.DisplayName;
		}

		// Selecting an item writes Value, which deselects the other items. Deselecting alone
		// leaves Value as it is.
		item.PropertyChanged+=(object s, PropertyChangedEventArgs e)=> {
			if (e.PropertyName==nameof(StaticMemberPickerValue.IsSelected)) {

				var vm=(StaticMemberPickerValue)s;

				if (vm.IsSelected)
					Value=vm.Value;
			}
		};

		Items.Add(item);
	}
}

bool EquivalentValueExists(object value) {
	// Only items added during this rebuild are compared, because the list was cleared first.
	return Items.Cast<StaticMemberPickerValue>().Any(item=>object.Equals(item.Value, value));
}

}//end of class

}//end of namespace
