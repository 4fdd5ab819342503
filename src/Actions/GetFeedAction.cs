using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interactivity;
using FeedReader.Commands;

namespace FeedReader.Actions
{
    public class GetFeedAction : TriggerAction<UIElement>
    {
        /// <summary>
        /// Only writes a debug line when the trigger fires.
        /// </summary>
        protected override void Invoke(Object parameter)
        {
            Debug.WriteLine("[Info] GetFeedAction invoked!");
        }
    }
}
