// Stands in for Prism's DelegateCommand: an ICommand that runs a delegate.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;
        private Func<bool> _canExecute;

        public DelegateCommand(Action execute) : this(execute, () => true)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        }

        public event EventHandler CanExecuteChanged;

        public void Execute()
        {
            _execute();
        }

        public bool CanExecute()
        {
            return _canExecute();
        }

        void ICommand.Execute(object parameter)
        {
            Execute();
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        /// <summary>
        /// Handlers run on the calling thread, whereas Prism posts them to the synchronization
        /// context captured at construction.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Takes the boolean property as the condition and raises CanExecuteChanged whenever its owner
        /// reports it changed.
        /// </summary>
        public DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            _canExecute = canExecuteExpression.Compile();
            // Only the object holding the last member is watched, whereas Prism also notices A
            // being replaced in () => A.B.
            if (canExecuteExpression.Body is MemberExpression member
                && Expression.Lambda(member.Expression).Compile().DynamicInvoke() is INotifyPropertyChanged owner)
            {
                owner.PropertyChanged += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == member.Member.Name)
                    {
                        RaiseCanExecuteChanged();
                    }
                };
            }
            return this;
        }
    }
}
