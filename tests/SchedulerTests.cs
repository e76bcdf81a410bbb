using System;
using System.Collections;
using System.Configuration;
using System.IO;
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
            Settings.Use("Events\\" + name + ".xml", pairs);
        }

        [Fact]
        public void StartCycleTimesTodaysEventsOnly()
        {
            ClearEvents();
            Event("ItemExport1", "Event Type", "Item Export", "Date", "Every Day", "Interval", "Every 1.5 hours", "Filter", "No Filter");
            Event("ItemExport2", "Event Type", "Item Export", "Date", DateTime.Today.DayOfWeek.ToString(), "Interval", "Every 10 minutes", "Filter", "No Filter");
            Event("ItemExport3", "Event Type", "Item Export", "Date", DateTime.Today.AddDays(1).DayOfWeek.ToString(), "Interval", "Every 10 minutes", "Filter", "No Filter");
            Event("CustomerExport1", "Event Type", "Customer Export", "Date", DateTime.Today.Month + "/" + DateTime.Today.Day, "Interval", "Specific Time", "Hour", "12", "Minutes", "0", "TimeofDay", "AM", "Filter", "");
            scheduler cycle = new scheduler();
            cycle.StartCycle();
            ArrayList files = Field<ArrayList>(cycle, "eventList");
            eventTimer[] timers = Field<eventTimer[]>(cycle, "timers");
            int Minutes(string name)
            {
                eventTimer timer = timers[files.IndexOf(Array.Find(files.ToArray(), f => ((string)f).EndsWith(name + ".xml")))];
                return timer == null ? -1 : Field<int>(timer, "length");
            }
            Assert.Equal(90, Minutes("ItemExport1"));
            Assert.Equal(10, Minutes("ItemExport2"));
            Assert.Equal(-1, Minutes("ItemExport3"));
            // The scheduler counts hour 12 AM as noon, so this time is past from noon on.
            Assert.Equal(DateTime.Now.Hour < 12 ? 720 - DateTime.Now.Hour * 60 - DateTime.Now.Minute : -1, Minutes("CustomerExport1"));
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
                typeof(scheduler).GetMethod("scheduler_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(cycle, new object[] { null, new timerEventArgs { timerIndex = 0 } });
                cycle.StopCycle();
                string sent = Assert.Single(service.Received());
                Assert.StartsWith("PutCustomers: <data><CustomerData><ClientId>C1</ClientId>", sent);
            }
        }
        private static T Control<T>(Form form, string name)
        {
            return Field<T>(form, name);
        }

        private static string Rows(ListView list)
        {
            string rows = "";
            foreach (ListViewItem row in list.Items) rows += row.SubItems[0].Text + " | " + row.SubItems[1].Text + "\n";
            return rows;
        }

        [Fact]
        public void TheDesignerCreatesEditsRemovesAndFiltersEvents()
        {
            new Company("");
            ClearEvents();
            scheduleDesigner designer = new scheduleDesigner(null);
            designer.Show();
            Control<ToolStripMenuItem>(designer, "exportItemsAtASetIntervalToolStripMenuItem").PerformClick();
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            Control<ToolStripMenuItem>(designer, "exportCustomersOToolStripMenuItem").PerformClick();
            Control<MonthCalendar>(designer, "monthCalendar").SetDate(new DateTime(2026, 3, 7));
            Control<NumericUpDown>(designer, "hour").Value = 9;
            Control<NumericUpDown>(designer, "minutes").Value = 5;
            Control<ComboBox>(designer, "cmbTimeofDay").Text = "PM";
            Control<ToolStripMenuItem>(designer, "saveEventToolStripMenuItem").PerformClick();
            Control<ToolStripMenuItem>(designer, "importInvoicesAtASetIntervalToolStripMenuItem").PerformClick();
            Control<ComboBox>(designer, "cmbInterval").Text = "Every 2 hours";
            Control<ComboBox>(designer, "cmbDateInterval").Text = "Every Monday";
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            ListView list = Control<ListView>(designer, "lstEvents");
            string[] rows = Rows(list).TrimEnd().Split('\n');
            Array.Sort(rows);
            Assert.Equal(new[] { "Customer Export | 3/7, 9:05 PM", "Invoice Import | Every Monday, Every 2 hours", "Item Export | Every Day, Every 10 minutes" }, rows);
            CriptedLocal.file = "Events\\InvoiceImport2.xml";
            Assert.Equal("Every 2 hours", CriptedLocal.AppSettings["Interval"]);

            Control<ToolStripComboBox>(designer, "cmbView").SelectedIndex = 2;
            Control<ToolStripButton>(designer, "btnRefresh").PerformClick();
            Assert.Equal("Customer Export | 3/7, 9:05 PM\n", Rows(list));
            list.Items[0].Selected = true;
            Control<RadioButton>(designer, "radCustomers").Checked = true;
            Control<NumericUpDown>(designer, "hour").Value = 10;
            Control<ToolStripButton>(designer, "btnSaveEvent").PerformClick();
            Assert.Equal(3, Directory.GetFiles(Path.Combine(Application.StartupPath, "Events")).Length);
            CriptedLocal.file = "Events\\CustomerExport1.xml";
            Assert.Equal("10", CriptedLocal.AppSettings["Hour"]);

            Control<ToolStripButton>(designer, "btnRefresh").PerformClick();
            list.Items[0].Selected = true;
            Control<ToolStripButton>(designer, "btnRemoveEvent").PerformClick();
            Assert.Empty(list.Items);
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Events", "CustomerExport1.xml")));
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
            designer.Close();
            eventTimer timer = Assert.Single(Field<eventTimer[]>(cycle, "timers"));
            Assert.Equal(10, Field<int>(timer, "length"));
            cycle.StopCycle();
        }
    }
}
