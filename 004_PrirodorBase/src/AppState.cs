/*
 * Holds app-wide run state (RunningState, IsEmpty, IsRunning, RunningInfo) as dependency
 * properties on one lazily created instance, so that WPF elements can bind to them. Instance
 * builds that object on first read, using a double-checked lock on syncRoot. IsEmpty and
 * RunningState can instead follow another object's property through the one-way bindings set up
 * below. Because the class derives from DependencyObject, the thread that first reads Instance
 * owns it, and GetValue or SetValue called from another thread throws.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Common.WPF;
using Prirodor.Base.AnalysisBase;
// ReSharper disable ExplicitCallerInfoArgument
// ReSharper disable InconsistentNaming
namespace Prirodor.Base;

public class AppState : DependencyObject {
	/// <summary>
	/// volatile ensures that a thread passing the unlocked null check sees a fully constructed
	/// object.
	/// </summary>
	private static volatile AppState instance;
	private static readonly object syncRoot;
	public static AppState Instance {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			// The outer check avoids taking the lock once the instance exists. The inner check
			// stops a second thread that waited on the lock from creating another instance.
			if (instance == null) {
				lock (syncRoot) {
					if (instance == null) instance = new AppState();
				}
			}
			return instance;
		}
	}
	/// <summary>
	/// With no metadata, RunningState defaults to its enum value zero.
	/// </summary>
	public static readonly DependencyProperty RunningStateProperty = DependencyProperty.Register(nameof(RunningState), typeof(RunningState), typeof(AppState));
	public RunningState RunningState {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => (RunningState)GetValue(RunningStateProperty);
		[MethodImpl(MethodImplOptions.NoInlining)]
		set => SetValue(RunningStateProperty, value);
	}
	public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register(nameof(IsEmpty), typeof(bool), typeof(AppState), new PropertyMetadata(false));
	public bool IsEmpty {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => (bool)GetValue(IsEmptyProperty);
		[MethodImpl(MethodImplOptions.NoInlining)]
		set => SetValue(IsEmptyProperty, value);
	}
	/// <summary>
	/// This default RunningInfo is created once, and the same object is returned until RunningInfo
	/// is assigned.
	/// </summary>
	public static readonly DependencyProperty RunningInfoProperty = DependencyProperty.Register(nameof(RunningInfo), typeof(RunningInfo), typeof(AppState), new FrameworkPropertyMetadata(new RunningInfo(RunningSource.None)));
	public static readonly DependencyProperty IsRunningProperty = DependencyProperty.Register(nameof(IsRunning), typeof(bool), typeof(AppState), new PropertyMetadata(false));
	public bool IsRunning {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => (bool)GetValue(IsRunningProperty);
		[MethodImpl(MethodImplOptions.NoInlining)]
		set => SetValue(IsRunningProperty, value);
	}
	public RunningInfo RunningInfo {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => (RunningInfo)GetValue(RunningInfoProperty);
		[MethodImpl(MethodImplOptions.NoInlining)]
		set => SetValue(RunningInfoProperty, value);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private AppState() { }

	/// <summary>
	/// A OneWay binding copies changes from the source into IsEmpty. Assigning IsEmpty directly
	/// afterwards replaces the binding with a local value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetupIsEmptyBinding(object source, string path) {
		WpfHelper.SetupBinding(this, IsEmptyProperty, path, source, BindingMode.OneWay);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetupRunningStateBinding(object source, string path) {
		WpfHelper.SetupBinding(this, RunningStateProperty, path, source, BindingMode.OneWay);
	}

	/// <summary>
	/// Runs before any static member is first used, so syncRoot is set before Instance can lock on
	/// it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static AppState() {
		syncRoot = new object();
	}
}
