using System;
using System.Diagnostics;
using System.Windows.Input;

namespace FeedReader.Commands
{
    public class GetFeedCommand : ICommand
    {
        /// <summary>
        /// Throws whenever called, so this command cannot be asked whether it can run.
        /// </summary>
        public bool CanExecute(Object parameter)
        {
            throw new NotImplementedException();
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Only writes a debug line; no feed is fetched.
        /// </summary>
        public void Execute(Object parameter)
        {
            Debug.WriteLine("[Info] GetFeedCommand executed!");
        }
    }
}
