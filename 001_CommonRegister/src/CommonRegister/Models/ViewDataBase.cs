/*
 * Bindable base for view data that tracks running and stopping flags, a numeric result, result
 * details and the current operation. Every setter except CurrentOperate's raises PropertyChanged
 * with its own property name.
 */
using TS.MvvmLight;
using CommonRegister.Enums;

namespace CommonRegister.Models
{
	class ViewDataBase:BindBase
	{
		bool _isStopping = false;
		public bool IsStopping
		{
			get
			{
				return this._isStopping;
			}
			set
			{
				this._isStopping = value;
				this.RaisePropertyChanged("IsStopping");
			}
		}

		bool _isRunning = false;
		public bool IsRunning
		{
			get
			{
				return this._isRunning;
			}
			set
			{
				this._isRunning = value;
				this.RaisePropertyChanged("IsRunning");
			}
		}

		int _resultValue = 0;
		public int ResultValue
		{
			get
			{
				return this._resultValue;
			}
			set
			{
				this._resultValue = value;
				this.RaisePropertyChanged("ResultValue");

				// ResultType has no setter and is computed from _resultValue, so this is the only
				// place it gets a change notification; without this line, bindings to it would
				// stay stale.
				this.RaisePropertyChanged("ResultType");
			}
		}

		public EnumResultType ResultType
		{
			get
			{
				// The C# cast does not check the value, so a number outside the defined members
				// still becomes an EnumResultType without error.
				return (EnumResultType)this._resultValue;
			}
		}

		/// <summary>
		/// Starts as Settings.NullRunInfo rather than null.
		/// </summary>
		RunInfo _resultInfo = Settings.NullRunInfo;
		public RunInfo ResultInfo
		{
			get
			{
				return this._resultInfo;
			}
			set
			{
				this._resultInfo = value;
				this.RaisePropertyChanged("ResultInfo");
			}
		}

		EnumCommonRegisterOperateType _CurrentOperate = EnumCommonRegisterOperateType.必须授权;
		public EnumCommonRegisterOperateType CurrentOperate
		{
			get
			{
				return this._CurrentOperate;
			}

			// This setter raises no change notification, and only code in the same assembly can
			// call it.
			internal set
			{
				this._CurrentOperate = value;
			}
		}
	}
}
