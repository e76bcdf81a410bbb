using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EventScheduler;
using Xunit;

namespace Tests
{
    public class SchedulerTests
    {
        private static void Event(string name, params string[] pairs)
        {
            Settings.Use("Events\\" + name + ".xml", pairs);
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void ClearEvents()
        {
            string events = Path.Combine(Application.StartupPath, "Events");
            if (Directory.Exists(events)) Directory.Delete(events, true);
            Directory.CreateDirectory(events);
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
            ArrayList files = (ArrayList)Field(cycle, "eventList");
            eventTimer[] timers = (eventTimer[])Field(cycle, "timers");
            int Minutes(string name)
            {
                eventTimer timer = timers[files.IndexOf(Array.Find(files.ToArray(), f => ((string)f).EndsWith(name + ".xml")))];
                return timer == null ? -1 : (int)Field(timer, "length");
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
                CriptedLocal.AppSettings["userName"] = WebService.User;
                CriptedLocal.AppSettings["password"] = WebService.Password;
                CriptedLocal.AppSettings["webServiceURL"] = service.Url;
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
    }
}
