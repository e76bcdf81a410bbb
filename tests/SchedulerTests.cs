/*
 * Tests the EventScheduler: the scheduler that turns event files into today's timers, the timer
 * ticks that run jobs, and the designer that writes, renames and deletes event files. Each event
 * is a settings file in Events, written through Settings.Use with key/value pairs such as Event
 * Type, Date and Interval. The private timers array is read alongside eventList, and the tick
 * handlers are reached by reflection, so tests can check timer lengths and fire ticks without
 * waiting. Before any scheduler or designer starts, ClearEvents empties the folder so only the
 * events written by the test count.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EventScheduler;
using Xunit;
using static Tests.Harness;

namespace Tests
{
    public class SchedulerTests
    {
        private static void Event(string name, params string[] pairs)
        {
            // The name becomes the event's file, Events\name.xml.
            Settings.Use("Events\\" + name + ".xml", pairs);
        }

        [Fact]
        public void StartCycleTimesTodaysEventsOnly()
        {
            ClearEvents();
            // Five events: every day at 1.5 hours, today's weekday, tomorrow's weekday, today's
            // month/day at 12 PM, and every day at 12 AM.
            Event("ItemExport1", "Event Type", "Item Export", "Date", "Every Day", "Interval", "Every 1.5 hours", "Filter", "No Filter");
            Event("ItemExport2", "Event Type", "Item Export", "Date", DateTime.Today.DayOfWeek.ToString(), "Interval", "Every 10 minutes", "Filter", "No Filter");
            Event("ItemExport3", "Event Type", "Item Export", "Date", DateTime.Today.AddDays(1).DayOfWeek.ToString(), "Interval", "Every 10 minutes", "Filter", "No Filter");
            Event("CustomerExport1", "Event Type", "Customer Export", "Date", DateTime.Today.Month + "/" + DateTime.Today.Day, "Interval", "Specific Time", "Hour", "12", "Minutes", "0", "TimeofDay", "PM", "Filter", "");
            Event("CustomerExport2", "Event Type", "Customer Export", "Date", "Every Day", "Interval", "Specific Time", "Hour", "12", "Minutes", "0", "TimeofDay", "AM", "Filter", "");
            scheduler cycle = new scheduler();
            cycle.StartCycle();
            cycle.dayCycle();
            // timers lines up with eventList by index; a null entry means the event gets no timer
            // today.
            ArrayList files = Field<ArrayList>(cycle, "eventList");
            eventTimer[] timers = Field<eventTimer[]>(cycle, "timers");
            int Minutes(string name)
            {
                // The event's file is found by name, its index is taken, and the timer's length is
                // read, or -1 when there is none.
                eventTimer timer = timers[files.IndexOf(Array.Find(files.ToArray(), f => ((string)f).EndsWith(name + ".xml")))];
                return timer == null ? -1 : Field<int>(timer, "length");
            }
            // "Every 1.5 hours" gives 90 minutes.
            Assert.Equal(90, Minutes("ItemExport1"));
            Assert.Equal(10, Minutes("ItemExport2"));
            // Tomorrow's weekday is not today, so it gets no timer.
            Assert.Equal(-1, Minutes("ItemExport3"));
            // 12 PM is noon, past from noon on; 12 AM is midnight, past but at the stroke of midnight.
            Assert.Equal(DateTime.Now.Hour < 12 ? 720 - DateTime.Now.Hour * 60 - DateTime.Now.Minute : -1, Minutes("CustomerExport1"));
            Assert.Equal(DateTime.Now.Hour == 0 && DateTime.Now.Minute == 0 ? 1 : -1, Minutes("CustomerExport2"));
            // The day timer first runs to midnight, then a whole day at a time.
            typeof(scheduler).GetMethod("dayTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cycle, new object[] { null, EventArgs.Empty });
            // After the first tick the interval becomes a whole day: 1440 minutes times 60000 ms.
            Assert.Equal(1440 * 60000, Field<Timer>(cycle, "dayTimer").Interval);
            Field<Timer>(cycle, "dayTimer").Stop();
            cycle.StopCycle();
        }

        [Fact]
        public void ATickRunsItsJobWithTheProgramsSettings()
        {
            using (WebService service = new WebService())
            {
                Company company = new Company("<CustomerRet><ListID>C1</ListID><Name>Doe, Jane</Name><FullName>Doe, Jane</FullName><FirstName>Jane</FirstName></CustomerRet>");
                service.SignIn();
                ClearEvents();
                Event("CustomerExport1", "Event Type", "Customer Export", "Date", "Every Day", "Interval", "Every 10 minutes", "Filter", "");
                scheduler cycle = new scheduler();
                cycle.StartCycle();
                // A tick with timerIndex 0 runs the only event, a customer export.
                typeof(scheduler).GetMethod("scheduler_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(cycle, new object[] { null, new timerEventArgs { timerIndex = 0 } });
                cycle.StopCycle();
                string sent = Assert.Single(service.Received());
                // The job sends the customers in the export format, with ListID as ClientId.
                Assert.StartsWith("PutCustomers: <data><CustomerData><ClientId>C1</ClientId>", sent);
            }
        }
        private static T Control<T>(Form form, string name)
        {
            return Field<T>(form, name);
        }

        private static string[] EventFiles()
        {
            // Ordinal order keeps the expected file lists independent of culture.
            return Directory.GetFiles(Path.Combine(Application.StartupPath, "Events")).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        private static string Rows(ListView list)
        {
            string rows = "";
            // Each row becomes "type | schedule" from its first two columns.
            foreach (ListViewItem row in list.Items) rows += row.SubItems[0].Text + " | " + row.SubItems[1].Text + "\n";
            return rows;
        }

        [Fact]
        public void TheDesignerCreatesEditsRemovesAndFiltersEvents()
        {
            new Company("");
            ClearEvents();
            // No scheduler is passed, so closing has no cycle to restart.
            scheduleDesigner designer = new scheduleDesigner(null);
            designer.Show();
            Control<ToolStripMenuItem>(designer, "exportItemsAtASetIntervalToolStripMenuItem").PerformClick();
            // An item export saved as it is gets Every Day and Every 10 minutes.
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            Control<ToolStripMenuItem>(designer, "exportCustomersOToolStripMenuItem").PerformClick();
            Control<MonthCalendar>(designer, "monthCalendar").SetDate(new DateTime(2026, 3, 7));
            Control<NumericUpDown>(designer, "hour").Value = 9;
            Control<NumericUpDown>(designer, "minutes").Value = 5;
            Control<ComboBox>(designer, "cmbTimeofDay").Text = "PM";
            // A customer export on March 7 at 9:05 PM, shown as month/day with the time.
            Control<ToolStripMenuItem>(designer, "saveEventToolStripMenuItem").PerformClick();
            Control<ToolStripMenuItem>(designer, "importInvoicesAtASetIntervalToolStripMenuItem").PerformClick();
            Control<ComboBox>(designer, "cmbInterval").Text = "Every 2 hours";
            Control<ComboBox>(designer, "cmbDateInterval").Text = "Every Monday";
            // The three saves are numbered 0, 1 and 2 in order, giving ItemExport0,
            // CustomerExport1 and InvoiceImport2.
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            ListView list = Control<ListView>(designer, "lstEvents");
            string[] rows = Rows(list).TrimEnd().Split('\n');
            // Sorted, because only the rows are checked, not their order.
            Array.Sort(rows);
            Assert.Equal(new[] { "Customer Export | 3/7, 9:05 PM", "Invoice Import | Every Monday, Every 2 hours", "Item Export | Every Day, Every 10 minutes" }, rows);
            CriptedLocal.file = "Events\\InvoiceImport2.xml";
            Assert.Equal("Every 2 hours", CriptedLocal.AppSettings["Interval"]);

            // The third view leaves only the Customer Export row after a refresh.
            Control<ToolStripComboBox>(designer, "cmbView").SelectedIndex = 2;
            Control<ToolStripButton>(designer, "btnRefresh").PerformClick();
            Assert.Equal("Customer Export | 3/7, 9:05 PM\n", Rows(list));
            list.Items[0].Selected = true;
            Control<RadioButton>(designer, "radCustomers").Checked = true;
            Control<NumericUpDown>(designer, "hour").Value = 10;
            // With a row selected, saving overwrites that event's file, so there are still three
            // files and Hour is now 10.
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            Assert.Equal(3, Directory.GetFiles(Path.Combine(Application.StartupPath, "Events")).Length);
            CriptedLocal.file = "Events\\CustomerExport1.xml";
            Assert.Equal("10", CriptedLocal.AppSettings["Hour"]);

            Control<ToolStripButton>(designer, "btnRefresh").PerformClick();
            list.Items[0].Selected = true;
            // Removing the row also deletes its file.
            Control<ToolStripButton>(designer, "btnRemoveEvent").PerformClick();
            Assert.Empty(list.Items);
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Events", "CustomerExport1.xml")));

            // A new event takes a number that no event file holds, so ItemExport0.xml is kept.
            Control<ToolStripMenuItem>(designer, "exportItemsAtASetIntervalToolStripMenuItem").PerformClick();
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            Assert.Equal(new[] { "InvoiceImport2.xml", "ItemExport0.xml", "ItemExport1.xml" }, EventFiles());
            // Editing ItemExport1's row into an invoice import moves the event to InvoiceImport1.xml.
            Hashtable rowFiles = Field<Hashtable>(designer, "eventFiles");
            list.Items[rowFiles.Keys.Cast<int>().Single(k => ((string)rowFiles[k]).EndsWith("ItemExport1.xml"))].Selected = true;
            Control<RadioButton>(designer, "radInvoices").Checked = true;
            // Changing the type renames the file but keeps its number.
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            Assert.Equal(new[] { "InvoiceImport1.xml", "InvoiceImport2.xml", "ItemExport0.xml" }, EventFiles());
            // Rows removed one after another each take their own file.
            for (int removed = 1; removed <= 3; removed++)
            {
                // Row 0 is selected again each time, because removing a row moves the others up.
                list.Items[0].Selected = true;
                Control<ToolStripButton>(designer, "btnRemoveEvent").PerformClick();
                Assert.Equal(3 - removed, EventFiles().Length);
            }
            designer.Close();
        }

        [Fact]
        public void ClosingTheDesignerRestartsTheCycle()
        {
            new Company("");
            ClearEvents();
            scheduler cycle = new scheduler();
            cycle.StartCycle();
            scheduleDesigner designer = new scheduleDesigner(cycle);
            designer.Show();
            Control<ToolStripMenuItem>(designer, "exportCustomersAtASetIntervalToolStripMenuItem").PerformClick();
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            // Closing the designer restarts the cycle it was given, so the new event gets a timer.
            designer.Close();
            eventTimer timer = Assert.Single(Field<eventTimer[]>(cycle, "timers"));
            // A new customer interval event defaults to every 10 minutes.
            Assert.Equal(10, Field<int>(timer, "length"));
            cycle.StopCycle();
        }
    }
}
