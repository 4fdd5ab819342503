// The start: does the Silverlight host's part and no more. It loads the page (its element with a
// FeedModel as DataContext), fires the page's Loaded trigger, shows the list of threads and follows
// the page's links to the first thread and to the forum.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using FeedReader.Actions;
using FeedReader.Models;

namespace FeedReader.Example
{
    public static class Program
    {
        public static void Main()
        {
            Trace.Listeners.Add(new ConsoleTraceListener());
            var model = new FeedModel();
            var page = new FrameworkElement { DataContext = model };
            var initialized = new ManualResetEventSlim();
            model.PropertyChanged += (sender, e) => { if (e.PropertyName == "Initialized") initialized.Set(); };

            var loaded = new GetFeedAction();
            loaded.Attach(page);
            loaded.CallInvoke(null);
            if (!initialized.Wait(10000))
            {
                return;
            }

            var converter = new DateConverter();
            foreach (var thread in model.ThreadList)
            {
                Console.WriteLine(converter.Convert(thread.Date, typeof(String), null, null) + " " + thread.Title + " (" + thread.Author + ")");
            }
            model.ShowThread(model.ThreadList.First().Id);
            model.ShowForum();
        }
    }
}
