/*
 * Tests FileWatch: one write to the watched file reaches both the OnChange event and the
 * FileWatchedItem given to the constructor, each with tag 7, and after Dispose no further change
 * arrives. The counters use Interlocked and the test waits on an event, so nothing relies on the
 * handler running on the test thread. Dispose is called both inside the test and in finally.
 */
using System;
using System.IO;
using System.Threading;
using SOLVEREN;
using Xunit;

namespace Tests.SOLVEREN_
{
    public class FileWatchTests
    {
        class Item : FileWatchedItem
        {
            public int Count;
            /// <summary>
            /// Only changes carrying tag 7 are counted, so a wrong tag leaves Count behind the
            /// event count.
            /// </summary>
            public void OnFWChange(FileWatch fw, UIntPtr tag) { if (tag == (UIntPtr)7) Interlocked.Increment(ref Count); }
        }

        [Fact]
        public void ChangeReachesHandlerAndItemUntilDispose()
        {
            string path = Path.GetTempFileName();
            Item item = new Item();
            int events = 0;
            FileWatch fw = new FileWatch(path, (UIntPtr)7, item);
            try
            {
                using (ManualResetEventSlim changed = new ManualResetEventSlim())
                {
                    // The event also checks the sender and tag. It sets `changed` on any call, so
                    // the wait below ends at the first notification.
                    fw.OnChange += (w, tag) => { if (w == fw && tag == (UIntPtr)7) Interlocked.Increment(ref events); changed.Set(); };
                    Assert.Equal(path, fw.FileName);
                    File.WriteAllText(path, "changed");
                    // The test waits up to 5 s for the first change, then 200 ms more so that
                    // further notifications from the same write arrive before the two counts are
                    // compared.
                    Assert.True(changed.Wait(5000));
                    Thread.Sleep(200);
                    Assert.True(events > 0 && item.Count == events);
                    fw.Dispose();
                    int seen = events;
                    File.WriteAllText(path, "changed again");
                    // In these 300 ms no notification may arrive after Dispose. The Dispose in
                    // finally runs a second time on the same watch.
                    Thread.Sleep(300);
                    Assert.Equal(seen, events);
                }
            }
            finally
            {
                fw.Dispose();
                File.Delete(path);
            }
        }
    }
}
