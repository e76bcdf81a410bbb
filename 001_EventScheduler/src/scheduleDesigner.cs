/*
 * A Windows Forms dialog that lists scheduled event files and lets the user create, edit and
 * remove them. loadEvents gets file paths from tools.loadEvents, points CriptedLocal.file at each
 * one and reads its AppSettings to build the list rows. eventFiles, shared by loadEvents,
 * saveEvent and removeEvent, maps each row index to its file path. saveEvent chooses a file name
 * from the checked radio button and a number, and writes the form's date, interval and time into
 * it. Closing the form restarts the scheduler given to the constructor unless WizRun was set true.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using BelvaVex;
using PluginManager;

namespace EventScheduler
{
    public class scheduleDesigner : System.Windows.Forms.Form
    {
		private System.Windows.Forms.ListView lstEvents;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cmbFilter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radInvoices;
		private System.Windows.Forms.RadioButton radCustomers;
		private System.Windows.Forms.RadioButton radItems;
        private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbInterval;
		private System.Windows.Forms.MonthCalendar monthCalendar;
		private System.Windows.Forms.NumericUpDown hour;
		private System.Windows.Forms.ComboBox cmbTimeofDay;
		private System.Windows.Forms.NumericUpDown minutes;
		private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbDateInterval;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripButton btnNewEvent;
        private System.Windows.Forms.ToolStripButton btnSaveEvent;
        private System.Windows.Forms.ToolStripButton btnRemoveEvent;
        private System.Windows.Forms.ToolStripMenuItem createANewScheduledEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeTheSelectedScheduledEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exportCustomersAtASpecificTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCustomersOnASpecificDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCustomersOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCustomersAtASetIntervalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exportItemsAtASpecificTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportItemsOnASpecficDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportItemsOnASpecificDateAndTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportItemsAtASetIntervalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem importInvoicesAtASpecificTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importInvoicesOnASpecificDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importInvoicesOnASpecificDateAndTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importInvoicesAtASetIntervalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cmbView;
		private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripMenuItem saveEventToolStripMenuItem;

        /// <summary>
        /// Scheduler that is stopped and started again when the form closes; it may be null, and
        /// closing checks for that.
        /// </summary>
        private scheduler sched;
		private System.ComponentModel.IContainer components=null;
        /// <summary>
        /// File paths from the last loadEvents call; each entry is read as a string.
        /// </summary>
        private ArrayList events;
		/// <summary>
		/// Maps each row index of lstEvents (an int key) to that row's file path. loadEvents and
		/// removeEvent keep the keys running from 0 to the row count minus one.
		/// </summary>
		private Hashtable eventFiles=new Hashtable();
        /// <summary>
        /// When true, closing the form leaves the scheduler alone.
        /// </summary>
        private bool wizrun = false;
		public scheduleDesigner(scheduler sch)
		{
            sched = sch;
			InitializeComponent();
		}

        public bool WizRun
        {
            set
            {
                wizrun = value;
            }
        }
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				{
                    if (components != null)
                        {
                        components.Dispose();
                        }
				}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the layout and wires the handlers. Several handlers depend on the item order set
        /// here. cmbView's four items line up with loadEvents filters 0 to 3. Index 0 of
        /// cmbInterval is "Specific Time" and index 1 is "Every 10 minutes". Index 0 of
        /// cmbDateInterval is "Selected Date" and index 1 is "Every Day". hour runs from 0 to 12
        /// and minutes from 0 to 59.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(scheduleDesigner));
            this.lstEvents = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radInvoices = new System.Windows.Forms.RadioButton();
            this.radCustomers = new System.Windows.Forms.RadioButton();
            this.radItems = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbDateInterval = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTimeofDay = new System.Windows.Forms.ComboBox();
            this.minutes = new System.Windows.Forms.NumericUpDown();
            this.hour = new System.Windows.Forms.NumericUpDown();
            this.monthCalendar = new System.Windows.Forms.MonthCalendar();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbInterval = new System.Windows.Forms.ComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.createANewScheduledEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeTheSelectedScheduledEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportCustomersAtASpecificTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCustomersOnASpecificDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCustomersOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCustomersAtASetIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportItemsAtASpecificTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportItemsOnASpecficDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportItemsOnASpecificDateAndTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportItemsAtASetIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.importInvoicesAtASpecificTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importInvoicesOnASpecificDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importInvoicesOnASpecificDateAndTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importInvoicesAtASetIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnNewEvent = new System.Windows.Forms.ToolStripButton();
            this.btnSaveEvent = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveEvent = new System.Windows.Forms.ToolStripButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmbView = new System.Windows.Forms.ToolStripComboBox();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hour)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstEvents
            // 
            this.lstEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstEvents.Location = new System.Drawing.Point(9, 71);
            this.lstEvents.Name = "lstEvents";
            this.lstEvents.Size = new System.Drawing.Size(270, 155);
            this.lstEvents.TabIndex = 0;
            this.lstEvents.UseCompatibleStateImageBehavior = false;
            this.lstEvents.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Event";
            this.columnHeader1.Width = 88;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Launch Time";
            this.columnHeader2.Width = 176;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current Scheduled Events";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radInvoices);
            this.groupBox1.Controls.Add(this.radCustomers);
            this.groupBox1.Controls.Add(this.radItems);
            this.groupBox1.Location = new System.Drawing.Point(285, 66);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 160);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Event";
            // 
            // cmbFilter
            // 
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(9, 117);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(150, 21);
            this.cmbFilter.TabIndex = 4;
            this.cmbFilter.Text = "No Filter";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Export Filter";
            // 
            // radInvoices
            // 
            this.radInvoices.AutoSize = true;
            this.radInvoices.Location = new System.Drawing.Point(6, 65);
            this.radInvoices.Name = "radInvoices";
            this.radInvoices.Size = new System.Drawing.Size(97, 17);
            this.radInvoices.TabIndex = 2;
            this.radInvoices.Text = "Import Invoices";
            this.radInvoices.UseVisualStyleBackColor = true;
            this.radInvoices.CheckedChanged += new System.EventHandler(this.radInvoices_CheckedChanged);
            // 
            // radCustomers
            // 
            this.radCustomers.AutoSize = true;
            this.radCustomers.Location = new System.Drawing.Point(6, 42);
            this.radCustomers.Name = "radCustomers";
            this.radCustomers.Size = new System.Drawing.Size(107, 17);
            this.radCustomers.TabIndex = 1;
            this.radCustomers.Text = "Export Customers";
            this.radCustomers.UseVisualStyleBackColor = true;
            this.radCustomers.CheckedChanged += new System.EventHandler(this.radCustomers_CheckedChanged);
            // 
            // radItems
            // 
            this.radItems.AutoSize = true;
            this.radItems.Checked = true;
            this.radItems.Location = new System.Drawing.Point(6, 19);
            this.radItems.Name = "radItems";
            this.radItems.Size = new System.Drawing.Size(83, 17);
            this.radItems.TabIndex = 0;
            this.radItems.TabStop = true;
            this.radItems.Text = "Export Items";
            this.radItems.UseVisualStyleBackColor = true;
            this.radItems.CheckedChanged += new System.EventHandler(this.radItems_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbDateInterval);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbTimeofDay);
            this.groupBox2.Controls.Add(this.minutes);
            this.groupBox2.Controls.Add(this.hour);
            this.groupBox2.Controls.Add(this.monthCalendar);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmbInterval);
            this.groupBox2.Location = new System.Drawing.Point(9, 232);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(446, 189);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Event Time";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(195, 153);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "Day Interval:";
            // 
            // cmbDateInterval
            // 
            this.cmbDateInterval.FormattingEnabled = true;
            this.cmbDateInterval.Items.AddRange(new object[] {
            "Selected Date",
            "Every Day",
            "Every Monday",
            "Every Tuesday",
            "Every Wednesday",
            "Every Thursday",
            "Every Friday",
            "Every Saturday",
            "Every Sunday"});
            this.cmbDateInterval.Location = new System.Drawing.Point(275, 150);
            this.cmbDateInterval.Name = "cmbDateInterval";
            this.cmbDateInterval.Size = new System.Drawing.Size(160, 21);
            this.cmbDateInterval.TabIndex = 18;
            this.cmbDateInterval.Text = "Selected Date";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(322, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 17);
            this.label5.TabIndex = 17;
            this.label5.Text = ":";
            // 
            // cmbTimeofDay
            // 
            this.cmbTimeofDay.FormattingEnabled = true;
            this.cmbTimeofDay.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cmbTimeofDay.Location = new System.Drawing.Point(387, 53);
            this.cmbTimeofDay.Name = "cmbTimeofDay";
            this.cmbTimeofDay.Size = new System.Drawing.Size(48, 21);
            this.cmbTimeofDay.TabIndex = 16;
            this.cmbTimeofDay.Text = "AM";
            // 
            // minutes
            // 
            this.minutes.Location = new System.Drawing.Point(338, 54);
            this.minutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.minutes.Name = "minutes";
            this.minutes.Size = new System.Drawing.Size(43, 20);
            this.minutes.TabIndex = 14;
            this.minutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.minutes.ValueChanged += new System.EventHandler(this.minutes_ValueChanged);
            // 
            // hour
            // 
            this.hour.Location = new System.Drawing.Point(276, 54);
            this.hour.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.hour.Name = "hour";
            this.hour.Size = new System.Drawing.Size(43, 20);
            this.hour.TabIndex = 13;
            this.hour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.hour.ValueChanged += new System.EventHandler(this.hour_ValueChanged);
            // 
            // monthCalendar
            // 
            this.monthCalendar.Location = new System.Drawing.Point(12, 16);
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(195, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Time Interval:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(195, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Specific Time:";
            // 
            // cmbInterval
            // 
            this.cmbInterval.FormattingEnabled = true;
            this.cmbInterval.Items.AddRange(new object[] {
            "Specific Time",
            "Every 10 minutes",
            "Every 15 minutes",
            "Every 20 minutes",
            "Every 25 minutes",
            "Every 30 minutes",
            "Every 45 minutes",
            "Every 60 minutes",
            "Every 1.5 hours",
            "Every 3 hours",
            "Every 6 hours",
            "Every 12 hours"});
            this.cmbInterval.Location = new System.Drawing.Point(275, 103);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(160, 21);
            this.cmbInterval.TabIndex = 8;
            this.cmbInterval.Text = "Every 10 minutes";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.btnHelp,
            this.btnNewEvent,
            this.btnSaveEvent,
            this.btnRemoveEvent});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(467, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createANewScheduledEventToolStripMenuItem,
            this.saveEventToolStripMenuItem,
            this.removeTheSelectedScheduledEventToolStripMenuItem,
            this.toolStripSeparator1,
            this.exportCustomersAtASpecificTimeToolStripMenuItem,
            this.exportCustomersOnASpecificDateToolStripMenuItem,
            this.exportCustomersOToolStripMenuItem,
            this.exportCustomersAtASetIntervalToolStripMenuItem,
            this.exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem,
            this.toolStripSeparator2,
            this.exportItemsAtASpecificTimeToolStripMenuItem,
            this.exportItemsOnASpecficDateToolStripMenuItem,
            this.exportItemsOnASpecificDateAndTimeToolStripMenuItem,
            this.exportItemsAtASetIntervalToolStripMenuItem,
            this.exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem,
            this.toolStripSeparator3,
            this.importInvoicesAtASpecificTimeToolStripMenuItem,
            this.importInvoicesOnASpecificDateToolStripMenuItem,
            this.importInvoicesOnASpecificDateAndTimeToolStripMenuItem,
            this.importInvoicesAtASetIntervalToolStripMenuItem,
            this.importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(92, 22);
            this.toolStripDropDownButton1.Text = "I want to...";
            // 
            // createANewScheduledEventToolStripMenuItem
            // 
            this.createANewScheduledEventToolStripMenuItem.Name = "createANewScheduledEventToolStripMenuItem";
            this.createANewScheduledEventToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.createANewScheduledEventToolStripMenuItem.Text = "Create a new scheduled event";
            this.createANewScheduledEventToolStripMenuItem.Click += new System.EventHandler(this.createANewScheduledEventToolStripMenuItem_Click);
            // 
            // saveEventToolStripMenuItem
            // 
            this.saveEventToolStripMenuItem.Name = "saveEventToolStripMenuItem";
            this.saveEventToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.saveEventToolStripMenuItem.Text = "Save Event";
            this.saveEventToolStripMenuItem.Click += new System.EventHandler(this.saveEventToolStripMenuItem_Click);
            // 
            // removeTheSelectedScheduledEventToolStripMenuItem
            // 
            this.removeTheSelectedScheduledEventToolStripMenuItem.Name = "removeTheSelectedScheduledEventToolStripMenuItem";
            this.removeTheSelectedScheduledEventToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.removeTheSelectedScheduledEventToolStripMenuItem.Text = "Remove the selected scheduled event";
            this.removeTheSelectedScheduledEventToolStripMenuItem.Click += new System.EventHandler(this.removeTheSelectedScheduledEventToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(334, 6);
            // 
            // exportCustomersAtASpecificTimeToolStripMenuItem
            // 
            this.exportCustomersAtASpecificTimeToolStripMenuItem.Name = "exportCustomersAtASpecificTimeToolStripMenuItem";
            this.exportCustomersAtASpecificTimeToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportCustomersAtASpecificTimeToolStripMenuItem.Text = "Export Customers at a specific time";
            this.exportCustomersAtASpecificTimeToolStripMenuItem.Click += new System.EventHandler(this.exportCustomersAtASpecificTimeToolStripMenuItem_Click);
            // 
            // exportCustomersOnASpecificDateToolStripMenuItem
            // 
            this.exportCustomersOnASpecificDateToolStripMenuItem.Name = "exportCustomersOnASpecificDateToolStripMenuItem";
            this.exportCustomersOnASpecificDateToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportCustomersOnASpecificDateToolStripMenuItem.Text = "Export Customers on a specific date";
            this.exportCustomersOnASpecificDateToolStripMenuItem.Click += new System.EventHandler(this.exportCustomersOnASpecificDateToolStripMenuItem_Click);
            // 
            // exportCustomersOToolStripMenuItem
            // 
            this.exportCustomersOToolStripMenuItem.Name = "exportCustomersOToolStripMenuItem";
            this.exportCustomersOToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportCustomersOToolStripMenuItem.Text = "Export Customers on a specific date and time";
            this.exportCustomersOToolStripMenuItem.Click += new System.EventHandler(this.exportCustomersOToolStripMenuItem_Click);
            // 
            // exportCustomersAtASetIntervalToolStripMenuItem
            // 
            this.exportCustomersAtASetIntervalToolStripMenuItem.Name = "exportCustomersAtASetIntervalToolStripMenuItem";
            this.exportCustomersAtASetIntervalToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportCustomersAtASetIntervalToolStripMenuItem.Text = "Export Customers at a set interval";
            this.exportCustomersAtASetIntervalToolStripMenuItem.Click += new System.EventHandler(this.exportCustomersAtASetIntervalToolStripMenuItem_Click);
            // 
            // exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem
            // 
            this.exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem.Name = "exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem";
            this.exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem.Text = "Export Customers at a set interval on a specific date";
            this.exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem.Click += new System.EventHandler(this.exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(334, 6);
            // 
            // exportItemsAtASpecificTimeToolStripMenuItem
            // 
            this.exportItemsAtASpecificTimeToolStripMenuItem.Name = "exportItemsAtASpecificTimeToolStripMenuItem";
            this.exportItemsAtASpecificTimeToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportItemsAtASpecificTimeToolStripMenuItem.Text = "Export Items at a specific time";
            this.exportItemsAtASpecificTimeToolStripMenuItem.Click += new System.EventHandler(this.exportItemsAtASpecificTimeToolStripMenuItem_Click);
            // 
            // exportItemsOnASpecficDateToolStripMenuItem
            // 
            this.exportItemsOnASpecficDateToolStripMenuItem.Name = "exportItemsOnASpecficDateToolStripMenuItem";
            this.exportItemsOnASpecficDateToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportItemsOnASpecficDateToolStripMenuItem.Text = "Export Items on a specfic date";
            this.exportItemsOnASpecficDateToolStripMenuItem.Click += new System.EventHandler(this.exportItemsOnASpecficDateToolStripMenuItem_Click);
            // 
            // exportItemsOnASpecificDateAndTimeToolStripMenuItem
            // 
            this.exportItemsOnASpecificDateAndTimeToolStripMenuItem.Name = "exportItemsOnASpecificDateAndTimeToolStripMenuItem";
            this.exportItemsOnASpecificDateAndTimeToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportItemsOnASpecificDateAndTimeToolStripMenuItem.Text = "Export Items on a specific date and time";
            this.exportItemsOnASpecificDateAndTimeToolStripMenuItem.Click += new System.EventHandler(this.exportItemsOnASpecificDateAndTimeToolStripMenuItem_Click);
            // 
            // exportItemsAtASetIntervalToolStripMenuItem
            // 
            this.exportItemsAtASetIntervalToolStripMenuItem.Name = "exportItemsAtASetIntervalToolStripMenuItem";
            this.exportItemsAtASetIntervalToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportItemsAtASetIntervalToolStripMenuItem.Text = "Export Items at a set interval";
            this.exportItemsAtASetIntervalToolStripMenuItem.Click += new System.EventHandler(this.exportItemsAtASetIntervalToolStripMenuItem_Click);
            // 
            // exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem
            // 
            this.exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem.Name = "exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem";
            this.exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem.Text = "Export Items at a set interval on a specific date";
            this.exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem.Click += new System.EventHandler(this.exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(334, 6);
            // 
            // importInvoicesAtASpecificTimeToolStripMenuItem
            // 
            this.importInvoicesAtASpecificTimeToolStripMenuItem.Name = "importInvoicesAtASpecificTimeToolStripMenuItem";
            this.importInvoicesAtASpecificTimeToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.importInvoicesAtASpecificTimeToolStripMenuItem.Text = "Import Invoices at a specific time";
            this.importInvoicesAtASpecificTimeToolStripMenuItem.Click += new System.EventHandler(this.importInvoicesAtASpecificTimeToolStripMenuItem_Click);
            // 
            // importInvoicesOnASpecificDateToolStripMenuItem
            // 
            this.importInvoicesOnASpecificDateToolStripMenuItem.Name = "importInvoicesOnASpecificDateToolStripMenuItem";
            this.importInvoicesOnASpecificDateToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.importInvoicesOnASpecificDateToolStripMenuItem.Text = "Import Invoices on a specific date";
            this.importInvoicesOnASpecificDateToolStripMenuItem.Click += new System.EventHandler(this.importInvoicesOnASpecificDateToolStripMenuItem_Click);
            // 
            // importInvoicesOnASpecificDateAndTimeToolStripMenuItem
            // 
            this.importInvoicesOnASpecificDateAndTimeToolStripMenuItem.Name = "importInvoicesOnASpecificDateAndTimeToolStripMenuItem";
            this.importInvoicesOnASpecificDateAndTimeToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.importInvoicesOnASpecificDateAndTimeToolStripMenuItem.Text = "Import Invoices on a specific date and time";
            this.importInvoicesOnASpecificDateAndTimeToolStripMenuItem.Click += new System.EventHandler(this.importInvoicesOnASpecificDateAndTimeToolStripMenuItem_Click);
            // 
            // importInvoicesAtASetIntervalToolStripMenuItem
            // 
            this.importInvoicesAtASetIntervalToolStripMenuItem.Name = "importInvoicesAtASetIntervalToolStripMenuItem";
            this.importInvoicesAtASetIntervalToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.importInvoicesAtASetIntervalToolStripMenuItem.Text = "Import Invoices at a set Interval";
            this.importInvoicesAtASetIntervalToolStripMenuItem.Click += new System.EventHandler(this.importInvoicesAtASetIntervalToolStripMenuItem_Click);
            // 
            // importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem
            // 
            this.importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem.Name = "importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem";
            this.importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
            this.importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem.Text = "Import Invoices at a set interval on a specific date";
            this.importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem.Click += new System.EventHandler(this.importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(48, 22);
            this.btnHelp.Text = "Help";
            this.btnHelp.Visible = false;
            // 
            // btnNewEvent
            // 
            this.btnNewEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnNewEvent.Image")));
            this.btnNewEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewEvent.Name = "btnNewEvent";
            this.btnNewEvent.Size = new System.Drawing.Size(79, 22);
            this.btnNewEvent.Text = "New Event";
            this.btnNewEvent.Click += new System.EventHandler(this.btnNewEvent_Click);
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveEvent.Image")));
            this.btnSaveEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(82, 22);
            this.btnSaveEvent.Text = "Save Event";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // btnRemoveEvent
            // 
            this.btnRemoveEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveEvent.Image")));
            this.btnRemoveEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveEvent.Name = "btnRemoveEvent";
            this.btnRemoveEvent.Size = new System.Drawing.Size(97, 22);
            this.btnRemoveEvent.Text = "Remove Event";
            this.btnRemoveEvent.Click += new System.EventHandler(this.btnRemoveEvent_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.cmbView,
            this.btnRefresh});
            this.toolStrip3.Location = new System.Drawing.Point(0, 25);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(467, 25);
            this.toolStrip3.TabIndex = 55;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(29, 22);
            this.toolStripLabel2.Text = "View";
            // 
            // cmbView
            // 
            this.cmbView.Items.AddRange(new object[] {
            "All Events",
            "Export Items Events",
            "Export Customers Events",
            "Import Invoices Events"});
            this.cmbView.Name = "cmbView";
            this.cmbView.Size = new System.Drawing.Size(160, 25);
            this.cmbView.Text = "All Events";
            this.cmbView.ToolTipText = "Product Filter";
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.ToolTipText = "Refresh/Apply Fliter";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // scheduleDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 431);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstEvents);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "scheduleDesigner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Scheduled Events";
            this.Load += new System.EventHandler(this.scheduleDesigner_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.scheduleDesigner_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hour)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs only when WizRun has not been set true. StopCycle is called before StartCycle, so
        /// the scheduler's cycle starts again after any changes made here.
        /// </summary>
        private void scheduleDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (wizrun == false)
                {
                    if (sched != null)
                    {
                        sched.StopCycle();
                        sched.StartCycle();
                    }
                }
        }

        /// <summary>
        /// Lists every event (filter 0), then fills the filter box, because Export Items is the
        /// radio button checked at start.
        /// </summary>
        private void scheduleDesigner_Load(object sender, EventArgs e)
        {
            loadEvents(0);
            loadItemFilters();
        }

        /// <summary>
        /// filter is a cmbView index: 0 lists all events, 1 lists Item Export, 2 lists Customer
        /// Export and 3 lists Invoice Import. Any other value, such as -1, lists nothing. The rows
        /// and eventFiles are rebuilt together, so each row keeps its key.
        /// </summary>
        private void loadEvents(int filter)
        {
            lstEvents.Items.Clear();
            events = tools.loadEvents();
            eventFiles.Clear();

            string[] vals = new string[2];
            foreach (string s in events)
                {
                // CriptedLocal.file has to be set before any AppSettings read, because every read
                // below comes from this file.
                CriptedLocal.file = s;
                string type = CriptedLocal.AppSettings["Event Type"];
                bool add = false;

                switch (filter)
                    {
                    case 0:
                        add = true;
                        break;
                    case 1:
                        if (type == "Item Export")
                            add = true;
                        break;
                    case 2:
                        if (type == "Customer Export")
                            add = true;
                        break;
                    case 3:
                        if (type == "Invoice Import")
                            add = true;
                        break;
                }
                if (add)
                {
                    // The key is the row's position in the list. removeEvent and saveEvent look up
                    // the file by the selected index; removeEvent moves the keys with the rows.
                    eventFiles.Add(lstEvents.Items.Count, s);

                    vals[0] = type;
                    // Each listed event overwrites cmbInterval, so after loading the box shows the
                    // interval of the last listed event.
                    cmbInterval.Text = CriptedLocal.AppSettings["Interval"];
                    // For a Specific Time event with an Hour value, the launch text is date plus
                    // time. For example, Date "3/5", Hour "9", Minutes "05" and AM give "3/5, 9:05
                    // AM". Every other event shows the date and the interval, such as "Every Day,
                    // Every 10 minutes".
                    if (CriptedLocal.AppSettings["Interval"] == "Specific Time")
                    {
                        if (CriptedLocal.AppSettings["Hour"] == "")
                            vals[1] = CriptedLocal.AppSettings["Date"] + ", " + CriptedLocal.AppSettings["Interval"];
                        else
                            vals[1] = CriptedLocal.AppSettings["Date"] + ", " + CriptedLocal.AppSettings["Hour"] + ":" + CriptedLocal.AppSettings["Minutes"] + " " + CriptedLocal.AppSettings["TimeofDay"];
                    }
                    else vals[1] = CriptedLocal.AppSettings["Date"] + ", " + CriptedLocal.AppSettings["Interval"];

                    ListViewItem it = new ListViewItem(vals);
                    lstEvents.Items.Add(it);
                }
            }
        }

        /// <summary>
        /// The filter box is enabled again here because choosing customers or invoices disables it.
        /// </summary>
        private void radItems_CheckedChanged(object sender, EventArgs e)
        {
            if (radItems.Checked)
            {
                cmbFilter.Enabled = true;
                // Filters not yet in the filter box are added to it.
                loadItemFilters();
            }
        }

        private void radCustomers_CheckedChanged(object sender, EventArgs e)
        {
            if (radCustomers.Checked)
            {
                loadCustomerFilters();
            }
        }

        private void radInvoices_CheckedChanged(object sender, EventArgs e)
        {
            if (radInvoices.Checked)
            {
                loadInvoiceFilters();
            }
        }

        /// <summary>
        /// Customer events take no filter, so the box is disabled.
        /// </summary>
        private void loadCustomerFilters()
        {
           cmbFilter.Enabled = false;
        }

        /// <summary>
        /// The keys of the plugin's filter table become items. The Contains check keeps repeated
        /// calls, such as each re-check of Export Items, from adding duplicates.
        /// </summary>
        private void loadItemFilters()
        {
            Hashtable filters = pluginManager.loadedPlugin.loadItemFilters();
            foreach (DictionaryEntry id in filters)
                if (!cmbFilter.Items.Contains(id.Key)) cmbFilter.Items.Add(id.Key);
        }

        /// <summary>
        /// Invoice events take no filter, so the box is disabled.
        /// </summary>
        private void loadInvoiceFilters()
        {
            cmbFilter.Enabled = false;
        }

        /// <summary>
        /// Picking an hour means a fixed time, so the interval switches to Specific Time.
        /// ValueChanged fires only on a real change, so newEvent resetting a nonzero hour also sets
        /// Specific Time.
        /// </summary>
        private void hour_ValueChanged(object sender, EventArgs e)
        {
            cmbInterval.Text = "Specific Time";
        }

        /// <summary>
        /// Same as the hour handler: any change of minutes selects Specific Time.
        /// </summary>
        private void minutes_ValueChanged(object sender, EventArgs e)
        {
            cmbInterval.Text = "Specific Time";
        }

        /// <summary>
        /// Clearing the selection makes the next save create a new file instead of editing the
        /// selected one. The radio buttons, the date and the interval are kept as they are.
        /// </summary>
        private void newEvent()
        {
            cmbFilter.Text = "No Filter";
            hour.Value = 0;
            minutes.Value = 0;
            cmbTimeofDay.Text = "AM";
            lstEvents.SelectedIndices.Clear();
        }

        private void btnNewEvent_Click(object sender, EventArgs e)
        {
            newEvent();
        }

        /// <summary>
        /// Reloads with filter 0 whatever cmbView shows, so the rows and eventFiles match the files
        /// on disk again after the save.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            saveEvent();
            loadEvents(0);
        }

        private void saveEvent()
        {
            // Creates the Events folder under the startup path before any event file is written
            // there.
            if (Directory.Exists(Application.StartupPath + "\\Events") == false)
		    	Directory.CreateDirectory(Application.StartupPath + "\\Events");
		    bool valid = false;
		    // The error message below appears only when none of the three radio buttons is
		    // checked.
		    if (radCustomers.Checked || radInvoices.Checked || radItems.Checked)
			    valid=true;

		    if (valid)
		        {
		        // The file number is the lowest number no event file holds for a new event, or the
		        // number of the selected row's file when editing. For example, with ItemExport0.xml
		        // and ItemExport2.xml on disk and no row selected, an item export is written to
		        // ItemExport1.xml. Editing the row of ItemExport1.xml with Customers checked writes
		        // CustomerExport1.xml and deletes ItemExport1.xml.
		        string num = "0";
		        string edited = null;
		        if (lstEvents.SelectedIndices.Count == 0)
                    {
                    // Each entry is the digits of a file name, such as "12" for ItemExport12. All
                    // event types share one set of numbers, so CustomerExport0 also keeps 0 from
                    // item exports.
                    ArrayList taken = new ArrayList();
                    foreach (string f in tools.loadEvents())
                        taken.Add(new string(Path.GetFileNameWithoutExtension(f).Where(char.IsDigit).ToArray()));
                    int free = 0;
                    while (taken.Contains(free.ToString())) free++;
                    num = free.ToString();
                    }
		        else
                    {
                    // Editing keeps the number of the selected row's file, so a change of type
                    // only changes the prefix.
                    edited = eventFiles[lstEvents.SelectedIndices[0]].ToString();
                    num = new string(Path.GetFileNameWithoutExtension(edited).Where(char.IsDigit).ToArray());
                    }
		        // The three radio buttons share a group box and can't be checked together, so only
		        // one of these blocks sets the file and type.
		        if (radCustomers.Checked)
		    	    {
			        CriptedLocal.file = "Events\\CustomerExport" + num + ".xml";
			        CriptedLocal.AppSettings["Event Type"] = "Customer Export";
			        }
		        if (radInvoices.Checked)
		    	    {
			        CriptedLocal.file = "Events\\InvoiceImport" + num + ".xml";
			        CriptedLocal.AppSettings["Event Type"] = "Invoice Import";
			        }
		        if (radItems.Checked)
		    	    {
			        CriptedLocal.file = "Events\\ItemExport" + num + ".xml";
			        CriptedLocal.AppSettings["Event Type"] = "Item Export";
			        }
		        // "Selected Date" stores month/day without leading zeros, so March 5 is stored as
		        // "3/5" and the year goes under Year. Any other choice stores its text, such as
		        // "Every Monday".
		        if (cmbDateInterval.Text == "Selected Date")
			        CriptedLocal.AppSettings["Date"] = monthCalendar.SelectionStart.Date.Month + "/" + monthCalendar.SelectionStart.Date.Day;
		        else
			        CriptedLocal.AppSettings["Date"] = cmbDateInterval.Text;
                CriptedLocal.AppSettings["Interval"] = cmbInterval.Text;
                CriptedLocal.AppSettings["Hour"] = hour.Value.ToString();
                // Minutes are padded to two digits, so 5 is stored as "05" and shows as 9:05, not
                // 9:5.
                string val = minutes.Value.ToString();
                if (val.Length == 1) val = "0" + val;
                CriptedLocal.AppSettings["Minutes"] = val;
                CriptedLocal.AppSettings["TimeofDay"] = cmbTimeofDay.Text;

                // The filter text is saved even when the filter box is disabled.
                CriptedLocal.AppSettings["Filter"] = cmbFilter.Text;
		        CriptedLocal.AppSettings["Year"] = monthCalendar.SelectionStart.Year.ToString() ;
		        // The old file is deleted only when the type, and so the name, changed. When the
		        // name is the same, the old file is the one just written.
		        if (edited != null && Path.GetFileName(edited) != Path.GetFileName(CriptedLocal.file))
			        File.Delete(edited);
		        // No eventFiles entry is added for the new row here. btnSaveEvent_Click reloads
		        // the list right after the save, which rebuilds both.
		        if (lstEvents.SelectedIndices.Count == 0)
			        {
			        string[] vals = new string[2];
                    vals[0] = CriptedLocal.AppSettings["Event Type"];
			        // An hour of 0 counts as no set time, so the row shows the interval instead.
			        if (hour.Value == 0 || cmbInterval.Text != "Specific Time")
				        vals[1] = CriptedLocal.AppSettings["Date"] + ", " + CriptedLocal.AppSettings["Interval"];
			        else
				        vals[1] = CriptedLocal.AppSettings["Date"] + ", " + CriptedLocal.AppSettings["Hour"] + ":" + CriptedLocal.AppSettings["Minutes"] + " " + CriptedLocal.AppSettings["TimeofDay"];
			        ListViewItem it = new ListViewItem(vals);
			        lstEvents.Items.Add(it);
			        }
		        else
			        {
                    lstEvents.Items[lstEvents.SelectedIndices[0]].SubItems[0].Text = CriptedLocal.AppSettings["Event Type"];
                    lstEvents.Items[lstEvents.SelectedIndices[0]].SubItems[1].Text = CriptedLocal.AppSettings["Date"] + " " + CriptedLocal.AppSettings["Interval"] + " " + CriptedLocal.AppSettings["Time"];
			        }
		        }
	        else
		        {
		        // Nothing is written in this case, and the Events folder may already have been
		        // created.
		        MessageBox.Show("Error please select an event before saving", "NetStoreSync", MessageBoxButtons.OK, MessageBoxIcon.Error);
		        }
        }

        /// <summary>
        /// With no row selected, the click does nothing.
        /// </summary>
        private void btnRemoveEvent_Click(object sender, EventArgs e)
        {
            if (lstEvents.SelectedIndices.Count > 0) removeEvent();
        }

        private void removeEvent()
        {
            // The file is deleted before the row is removed. If the delete throws, the list is
            // left unchanged. The rows below move up one, and their keys with them.
            int row = lstEvents.SelectedIndices[0];
            File.Delete(eventFiles[row].ToString());
            lstEvents.Items.RemoveAt(row);
            // Example: rows 0, 1 and 2 hold files A, B and C. Removing row 1 deletes B and moves C
            // up to row 1. The loop sets eventFiles[1] to C, then key 2 is removed.
            for (int i = row; i < lstEvents.Items.Count; i++)
                eventFiles[i] = eventFiles[i + 1];
            eventFiles.Remove(lstEvents.Items.Count);
        }

        /// <summary>
        /// Sets Specific Time (index 0) and Selected Date (index 0). Checking the radio button also
        /// runs its CheckedChanged handler, which disables the filter box.
        /// </summary>
        private void exportCustomersOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radCustomers.Checked = true;
            cmbInterval.SelectedIndex = 0;
            cmbDateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Same reset as the New Event button.
        /// </summary>
        private void createANewScheduledEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newEvent();
        }

        /// <summary>
        /// Same guard as btnRemoveEvent_Click: nothing happens without a selected row.
        /// </summary>
        private void removeTheSelectedScheduledEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstEvents.SelectedIndices.Count > 0) removeEvent();
        }

        /// <summary>
        /// Sets Specific Time (index 0) with Every Day (index 1).
        /// </summary>
        private void exportCustomersAtASpecificTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radCustomers.Checked = true;
            cmbInterval.SelectedIndex = 0;
            cmbDateInterval.SelectedIndex = 1;
        }

        /// <summary>
        /// Sets Every 10 minutes (index 1) with Selected Date (index 0).
        /// </summary>
        private void exportCustomersOnASpecificDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radCustomers.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets Every 10 minutes (index 1) with Every Day (index 1).
        /// </summary>
        private void exportCustomersAtASetIntervalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radCustomers.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 1;
        }

        private void exportCustomersAtASetIntervalOnASpecificDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radCustomers.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Checking Export Items enables the filter box and loads item filters. The interval is set
        /// to Every 10 minutes and the date to Every Day.
        /// </summary>
        private void exportItemsAtASetIntervalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radItems.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 1;
        }

        private void exportItemsAtASpecificTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radItems.Checked = true;
            cmbInterval.SelectedIndex = 0;
            cmbDateInterval.SelectedIndex = 1;
        }

        private void exportItemsOnASpecficDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radItems.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Both boxes go to index 0: Specific Time on the Selected Date.
        /// </summary>
        private void exportItemsOnASpecificDateAndTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radItems.Checked = true;
            cmbInterval.SelectedIndex = 0;
            cmbDateInterval.SelectedIndex = 0;
        }

        private void exportItemsAtASetIntervalOnASpecificDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radItems.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Checking Import Invoices disables the filter box. The time is set to Specific Time and
        /// the date to Every Day.
        /// </summary>
        private void importInvoicesAtASpecificTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radInvoices.Checked = true;
            cmbInterval.SelectedIndex = 0;
            cmbDateInterval.SelectedIndex = 1;
        }

        private void importInvoicesOnASpecificDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radInvoices.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Specific Time on the Selected Date, like the other "date and time" items.
        /// </summary>
        private void importInvoicesOnASpecificDateAndTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radInvoices.Checked = true;
            cmbInterval.SelectedIndex = 0;
            cmbDateInterval.SelectedIndex = 0;
        }

        private void importInvoicesAtASetIntervalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radInvoices.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 1;
        }

        private void importInvoicesAtASetIntervalOnASpecificDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radInvoices.Checked = true;
            cmbInterval.SelectedIndex = 1;
            cmbDateInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// cmbView's index is passed straight to loadEvents as the filter, so the order of
        /// cmbView's items must stay in line with loadEvents' cases.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            loadEvents(cmbView.SelectedIndex);
        }

        /// <summary>
        /// Runs the same save-and-reload path as the Save Event button.
        /// </summary>
        private void saveEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnSaveEvent_Click(sender, e);
        }
	}
}
