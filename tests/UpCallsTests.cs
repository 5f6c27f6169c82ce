using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    [Collection("Windows")]
    public class UpCallsTests
    {
        private const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;

        /// <summary>
        /// A feed thread's post is raised as its update on the thread of UpCalls' window, as the
        /// start makes it on the UI thread (here: this test's thread, the window put in for the test).
        /// </summary>
        [Fact]
        public void FeedThreadPostIsRaisedOnTheWindowsThread()
        {
            var uf = typeof(UpCalls).GetField("uf", Static);
            var handle = typeof(UpCalls).GetField("handle", Static);
            object savedForm = uf.GetValue(null), savedHandle = handle.GetValue(null);
            var window = new UTForm();
            uf.SetValue(null, window);
            handle.SetValue(null, window.Handle);
            int raisedOn = -1;
            object token = null;
            EventManager.CommandEventHandler update = o => { raisedOn = Thread.CurrentThread.ManagedThreadId; token = o; };
            EventManager.Add("UpdateSym", update);
            try
            {
                var feed = new Thread(() => UpCalls.Post(5, 1002885));
                feed.Start();
                feed.Join();
                for (var clock = Stopwatch.StartNew(); raisedOn < 0 && clock.ElapsedMilliseconds < 5000;)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, raisedOn);
                Assert.Equal(1002885, token);
            }
            finally
            {
                EventManager.Remove("UpdateSym", update);
                uf.SetValue(null, savedForm);
                handle.SetValue(null, savedHandle);
                window.Dispose();
            }
        }
    }
}
