/*
 * Wraps delegates as a WPF ICommand. Both Execute overloads go through the virtual InvokeAction to
 * the stored execute delegate. CanExecute asks the optional predicate and returns true when there
 * is none. CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so WPF decides when
 * bound controls ask again.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Common.WPF
{
	/// <summary>
	/// Command class
	/// </summary>
	public class RelayCommand : ICommand
	{
		private readonly Action<object> execute;
		/// <summary>
		/// Optional predicate; the protected constructor and the single-argument constructor leave
		/// it null, which makes CanExecute return true.
		/// </summary>
		private readonly Func<object, bool> canExecute;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected RelayCommand()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RelayCommand(Action<object> execute)
		{
			this.execute = execute;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RelayCommand(Action<object> execute, Func<object, bool> canExecute) : this(execute)
		{
			this.canExecute = canExecute;
		}

		/// <summary>
		/// Can execute action?
		/// </summary>
		/// <param name="parameter">action param</param>
		/// <returns>result</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public virtual bool CanExecute(object parameter)
		{
			// The null check short-circuits, so a missing predicate is never invoked and counts as
			// executable.
			return this.canExecute == null || this.canExecute(parameter);
		}

		/// <summary>
		/// Can execute action?
		/// </summary>
		/// <returns>result</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public virtual bool CanExecute()
		{
			// Same as CanExecute(null): the predicate receives null as its parameter.
			return this.canExecute == null || this.canExecute(null);
		}

		/// <summary>
		/// Can execute has been changed
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				// Handlers go to the static RequerySuggested event, so this class never raises the
				// event itself. CommandManager raises it on input or focus changes, or after
				// InvalidateRequerySuggested.
				System.Windows.Input.CommandManager.RequerySuggested += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				System.Windows.Input.CommandManager.RequerySuggested -= value;
			}
		}

		/// <summary>
		/// Run action
		/// </summary>
		/// <param name="parameter">action param</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Execute(object parameter)
		{
			// Execute does not call CanExecute first; callers such as bound controls do that
			// check.
			this.InvokeAction(parameter);
		}

		/// <summary>
		/// Run action
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Execute()
		{
			this.InvokeAction(null);
		}

		/// <summary>
		/// Run action
		/// </summary>
		/// <param name="parameter">action param</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void InvokeAction(object parameter)
		{
			// Subclasses override this to change what running the command does.
			this.execute(parameter);
		}
	}
}
