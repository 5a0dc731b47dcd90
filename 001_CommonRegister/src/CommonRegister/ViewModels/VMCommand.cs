/*
 * Wraps an execute delegate and an optional predicate as a WPF ICommand. Without a predicate, the
 * command always counts as executable.
 */
using System;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace CommonRegister.ViewModels {
	internal class VMCommand : ICommand {
		private Func<object, bool> _canExecute;
		private Action<object> _execute;

		/// <summary>
		/// Handlers join CommandManager.RequerySuggested only when a predicate exists, because a
		/// command without one never changes state.
		/// </summary>
		public event EventHandler CanExecuteChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add {
				if (_canExecute != null) {
					CommandManager.RequerySuggested += value;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove {
				if (_canExecute != null) {
					CommandManager.RequerySuggested -= value;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VMCommand(Action<object> execute) : this(execute, null) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VMCommand(Action<object> execute, Func<object, bool> canExecute) {
			_execute = execute;
			_canExecute = canExecute;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanExecute(object parameter) {
			if (_canExecute == null)
				return true;
			else
				return _canExecute(parameter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(object parameter) {
			// Execute checks CanExecute again, so a call made while the predicate is false, or
			// with no execute delegate, does nothing.
			if (_execute != null && CanExecute(parameter))
				_execute(parameter);
		}
	}
}
