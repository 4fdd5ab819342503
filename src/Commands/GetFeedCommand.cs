/*
 * Command that starts the asynchronous feed download of the FeedModel passed to it as its
 * parameter.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using FeedReader.Models;

namespace FeedReader.Commands
{
    public class GetFeedCommand : ICommand
    {
        /// <summary>
        /// This class never raises CanExecuteChanged, so bound controls only see a new answer when
        /// the parameter itself changes.
        /// </summary>
        public bool CanExecute(Object parameter)
        {
            return parameter is FeedModel;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter is cast without checking, so anything other than a FeedModel throws
        /// InvalidCastException.
        /// </summary>
        public void Execute(Object parameter)
        {
            Debug.WriteLine("[Info] GetFeedCommand executed!");
            ((FeedModel)parameter).GetFeed();
        }
    }
}
