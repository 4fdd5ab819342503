using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using FeedReader.Actions;
using FeedReader.Commands;
using FeedReader.Models;
using Xunit;

namespace FeedReader.Tests
{
    // Downloads through the feed stand-in and reads standard output, so these run one at a time.
    public class FeedTests
    {
        private static readonly String Feeds = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/FeedServer/feeds");

        private static void UseFeedServer(String folder)
        {
            // Port 0 lets Start pick a free port, so each test gets its own listener, and requests
            // using the default proxy reach it whatever host they name.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FeedServer.Program.Start(0, folder));
        }

        private static async Task<bool> Loaded(FeedModel model, Action getFeed)
        {
            var initialized = new TaskCompletionSource<bool>();
            // TrySetResult is used because a second "Initialized" change would make SetResult
            // throw.
            model.PropertyChanged += (sender, e) => { if (e.PropertyName == "Initialized") initialized.TrySetResult(true); };
            getFeed();
            // Returns false instead of throwing when ten seconds pass before "Initialized" is
            // raised.
            return await Task.WhenAny(initialized.Task, Task.Delay(10000)) == initialized.Task;
        }

        [Fact]
        public async Task LoadsThreadsAndOpensThreadAndForum()
        {
            UseFeedServer(Feeds);
            var model = new FeedModel();
            Assert.True(await Loaded(model, model.GetFeed));

            var threads = model.ThreadList.ToList();
            Assert.Equal(3, threads.Count);
            Assert.Equal("4711", threads[0].Id);
            Assert.Equal("Suche C#-Entwickler (Vollzeit)", threads[0].Title);
            Assert.Equal("jobboerse", threads[0].Author);
            Assert.Equal(new DateTime(2012, 3, 5, 14, 7, 0), threads[0].Date);

            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                model.ShowThread("4711");
                model.ShowForum();
            }
            finally
            {
                Console.SetOut(console);
            }
            // RemoveEmptyEntries drops the empty piece after the final newline, leaving exactly
            // the two Navigate lines.
            Assert.Equal(new[] { "Navigate: http://www.feeds.example/showthread.php?t=4711", "Navigate: http://www.feeds.example/forumdisplay.php?f=32" },
                output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public async Task FailedDownloadChangesNothing()
        {
            UseFeedServer(Directory.CreateTempSubdirectory().FullName);
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            var model = new FeedModel();
            model.GetFeed();
            // Polls at most 100 times, 100 ms apart, for about ten seconds, and stops as soon as
            // the trace log shows the 404.
            for (int i = 0; i < 100 && !log.ToString().Contains("404"); i++)
            {
                await Task.Delay(100);
            }
            // Removed before the asserts so that later tests' traces don't reach this writer.
            Trace.Listeners.Remove(listener);

            Assert.Contains("404", log.ToString());
            Assert.False(model.Initialized);
            Assert.Null(model.ThreadList);
        }

        [Fact]
        public async Task CommandRunsOnlyForAFeedModelAndLoadsIt()
        {
            UseFeedServer(Feeds);
            var command = new GetFeedCommand();
            Assert.False(command.CanExecute("not a model"));

            var model = new FeedModel();
            Assert.True(command.CanExecute(model));
            Assert.True(await Loaded(model, () => command.Execute(model)));
            Assert.Equal(3, model.ThreadList.Count());
        }

        [Fact]
        public async Task FiredActionLoadsTheFeedOfItsElementsDataContext()
        {
            UseFeedServer(Feeds);
            var model = new FeedModel();
            var action = new GetFeedAction();
            action.Attach(new FrameworkElement { DataContext = model });
            Assert.True(await Loaded(model, () => action.CallInvoke(null)));
            Assert.Equal(3, model.ThreadList.Count());
        }
    }
}
