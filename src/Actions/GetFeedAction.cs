/*
 * Trigger action that, when its trigger fires, runs a new GetFeedCommand on the data context of
 * the element it is attached to.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interactivity;
using FeedReader.Commands;

namespace FeedReader.Actions
{
    public class GetFeedAction : TriggerAction<UIElement>
    {
        protected override void Invoke(Object parameter)
        {
            Debug.WriteLine("[Info] GetFeedAction invoked!");
            // The cast requires the attached element to be a FrameworkElement, and the command's
            // Execute casts that data context straight to FeedModel.
            new GetFeedCommand().Execute(((FrameworkElement)AssociatedObject).DataContext);
        }
    }
}
