/*
 * A forum feed model: FeedModel downloads an XML document for a fixed forum id, reads the forum
 * base URL from it, and maps each thread element to a Thread. GetFeed only starts the download.
 * The completion handler runs later and sets ForumsURL, then ThreadList, then Initialized.
 * ShowForum and ShowThread build browser links from ForumsURL, so they need a completed download
 * first. Both classes raise PropertyChanged from every setter so bindings update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Browser;
using System.Xml.Linq;
using System.Net;
namespace FeedReader.Models
{
    /// <summary>
    /// One thread entry. Each setter stores the value and raises PropertyChanged even when the
    /// value is unchanged.
    /// </summary>
    public class Thread : INotifyPropertyChanged
    {
        private string _author;
        public string Author
        {
            get { return _author; }
            set {
                _author = value;
                NotifyPropertyChanged("Author");
            }
        }

        private DateTime _date;
        public DateTime Date
        {
            get { return _date; }
            set {
                _date = value;
                NotifyPropertyChanged("Date");
            }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set {
                _id = value;
                NotifyPropertyChanged("Id");
            }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set {
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Checks for subscribers first, because invoking a null event throws
        /// NullReferenceException.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class FeedModel : INotifyPropertyChanged
    {
        /// <summary>
        /// In the show templates the base URL is joined directly to the page name: base "B/" and id
        /// "5" give "B/showthread.php?t=5".
        /// </summary>
        private const string URI = "http://www.feeds.example/external/get_feed.php?forumsid={0}";
        private const string SHOW_THREAD_URI = "{0}showthread.php?t={1}";
        private const string SHOW_FORUM_URI = "{0}forumdisplay.php?f={1}";
        private const string JOBFORUMS_ID = "32";

        /// <summary>
        /// Read from the feed's source/url element. It stays null until a download succeeds and
        /// needs its own trailing separator.
        /// </summary>
        private string ForumsURL;

        private bool _initialized;
        public bool Initialized
        {
            get { return _initialized; }
            set
            {
                _initialized = value;
                NotifyPropertyChanged("Initialized");
            }
        }
        
        /// <summary>
        /// Holds a deferred LINQ query, not a list. The XML is re-read and new Thread objects are
        /// built each time a binding enumerates it.
        /// </summary>
        private IEnumerable<Thread> _threadList;
        public IEnumerable<Thread> ThreadList
        {
            get { return _threadList; }
            set
            {
                _threadList = value;
                NotifyPropertyChanged("ThreadList");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region PublicMethods
        public void ShowForum()
        {
            HtmlPage.Window.Navigate(new Uri(String.Format(SHOW_FORUM_URI, ForumsURL, JOBFORUMS_ID)));
        }

        public void ShowThread(string id)
        {
            HtmlPage.Window.Navigate(new Uri(String.Format(SHOW_THREAD_URI, ForumsURL, id)));
        }

        /// <summary>
        /// Each call creates its own WebClient and handler. If calls overlap, whichever finishes
        /// last leaves its data in place.
        /// </summary>
        public void GetFeed()
        {
            WebClient getFeed = new WebClient();
            getFeed.DownloadStringCompleted += new DownloadStringCompletedEventHandler(getFeed_DownloadStringCompleted);
            getFeed.DownloadStringAsync(new Uri(String.Format(URI, JOBFORUMS_ID), UriKind.RelativeOrAbsolute));
        }
        #endregion

        #region PrivateMethods
        private void getFeed_DownloadStringCompleted(Object sender, DownloadStringCompletedEventArgs e)
        {
            // On failure the error only goes to debug output, and the earlier ForumsURL,
            // ThreadList and Initialized stay as they were.
            if (e.Error != null)
            {
                System.Diagnostics.Debug.WriteLine(e.Error.Message);
                return;
            }

            // parse xml

            XDocument feed = XDocument.Parse(e.Result);
            
            // Expects the root element to be named source, with a url child. If either is missing,
            // Element returns null and reading Value throws.
            ForumsURL = feed.Element("source").Element("url").Value;

            // Because the query is lazy, a missing title, date, time, author or id is not noticed
            // here. It throws later, when the list is enumerated.
            ThreadList = feed.Descendants("thread")
                              .Select(item => new Thread{
                                                             Title = item.Element("title").Value,
                                                             Date = buildDate(item.Element("date").Value, item.Element("time").Value),
                                                             Id = item.Attribute("id").Value,
                                                             Author = item.Element("author").Value
                                                        });

            // Set last so that anything reacting to Initialized finds ForumsURL and ThreadList
            // already assigned.
            Initialized = true;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Splits day-month-year and hour:minute, so "7-3-2001" and "14:05" give 7 March 2001 at
        /// 14:05:00. Seconds are zero, and missing or out-of-range parts throw.
        /// </summary>
        private DateTime buildDate(string dayMonthYear, string hourMinute) {
            var dateParts = dayMonthYear.Split('-');
            int day = int.Parse(dateParts[0]);
            int month = int.Parse(dateParts[1]);
            int year = int.Parse(dateParts[2]);
            var timeParts = hourMinute.Split(':');
            int hour = int.Parse(timeParts[0]);
            int minute = int.Parse(timeParts[1]);
            return new DateTime(year, month, day, hour, minute, 0);
        }
        #endregion
    }
}
