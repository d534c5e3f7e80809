using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using STOPNetwork.Dashboard.Components;
using STOPNetwork.Dashboard.Components.Attributes;
namespace SystemUptime
{
	/// <summary>
	/// Assembly Info: This is a simple component that displays the System's Uptime
	/// </summary>
	[ComponentTitle("System Uptime"),CanSuspend,InitialHeight(40),ComponentIcon("systemuptimeicon.png")]
	public class SystemUptime : ComponentControl
	{
		private System.Windows.Forms.Label lblUptime;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		public SystemUptime()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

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

		#region Initialize Component

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblUptime = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblUptime
			// 
			this.lblUptime.BackColor = System.Drawing.Color.Transparent;
			this.lblUptime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUptime.Location = new System.Drawing.Point(2, 20);
			this.lblUptime.Name = "lblUptime";
			this.lblUptime.Size = new System.Drawing.Size(152, 16);
			this.lblUptime.TabIndex = 1;
			this.lblUptime.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblUptime.ContextMenu = this.thisComponentMenu;
			// 
			// timer1
			// 
			this.timer1.Interval = 60000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// SystemUptime
			// 
			this.Controls.Add(this.lblUptime);
			this.Name = "SystemUptime";
			this.Size = new System.Drawing.Size(156, 40);
			this.Load += new System.EventHandler(this.SystemUptime_Load);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		/// <summary>
		/// Environment.TickCount is an int that goes negative after about 24.9 days. The uint cast
		/// keeps it positive, so this counts up to about 49.7 days and then starts again from zero.
		/// The output is the long form, e.g. 90061000 ms gives "1 days,  1 hours, 1 mins".
		/// </summary>
		private string GetSystemUpTime()
		{
			// We want the tick count, this should be approx how long the system has been running
			long tickCount = (uint)Environment.TickCount;
			long days = 0, hours = 0, minutes = 0;
			string lblDays = "";
			string lblHours = "";
			// The strict > means exactly 86400000 ms skips the day branch and shows as 24 hours.
			if (tickCount > 86400000)
			{
				// More than a day
				days = tickCount/86400000;
				tickCount = tickCount - (days * 86400000);
				lblDays = days.ToString() + " days, ";
			}
			// Any remainder of an hour or less skips this branch, so only minutes are shown, e.g.
			// 3540000 ms gives "59 mins".
			if (tickCount > 3600000)
			{
				hours = tickCount/3600000;
				tickCount = tickCount - (hours*3600000);
				lblHours = lblHours + " " + hours.ToString() + " hours, ";
			}

			// Calculate the minutes by dividing what's left of the "tickCount" (which should be the minutes in milliseconds) by 60000
			minutes = tickCount/60000;
			return lblDays + lblHours + minutes.ToString() + " mins";
		}
		/// <summary>
		/// This is the short form of GetSystemUpTime for the title, e.g. 90061000 ms gives "1d  1h
		/// 1m".
		/// </summary>
		private string GetShortSystemUpTime()
		{
			// We want the tick count, this should be approx how long the system has been running
			long tickCount = (uint)Environment.TickCount;
			long days = 0, hours = 0, minutes = 0;
			string lblDays = "";
			string lblHours = "";
			if (tickCount > 86400000)
			{
				// More than a day
				days = tickCount/86400000;
				tickCount = tickCount - (days * 86400000);
				lblDays = days.ToString() + "d ";
			}
			if (tickCount > 3600000)
			{
				hours = tickCount/3600000;
				tickCount = tickCount - (hours*3600000);
				lblHours = lblHours + " " + hours.ToString() + "h ";
			}

			// Calculate the minutes by dividing what's left of the "tickCount" (which should be the minutes in milliseconds) by 60000
			minutes = tickCount/60000;
			return lblDays + lblHours + minutes.ToString() + "m";
		}
		/// <summary>
		/// The first tick comes a full minute after the timer is enabled, so SystemUptime_Load
		/// fills the label straight away.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// This timer ticks every minute to update the uptime display
			if (this.Height < 20)
			{
				this.ComponentTitle = "Uptime: " + this.GetShortSystemUpTime();
			}
			this.Refresh();

			if (this.Height > 20)
				this.ComponentTitle = "System Uptime";
			lblUptime.Text = GetSystemUpTime();
		}
		public override void CheckThemeElements()
		{
			base.CheckThemeElements();
			lblUptime.ForeColor = this.ComponentTextColor;
			lblUptime.Font = this.ComponentFont;
		}

		public override void InitializeControl()
		{
			base.InitializeControl();
			lblUptime.ForeColor = this.ComponentTextColor;
			lblUptime.Font = this.ComponentFont;
			lblUptime.ContextMenu = this.thisComponentMenu;
		}

		public override void ComponentMinimized()
		{
			base.ComponentMinimized();
			this.ComponentTitle = this.GetShortSystemUpTime();
			this.Refresh();
		}

		public override void ComponentMaximized()
		{
			base.ComponentMaximized();
			this.ComponentTitle = "System Uptime";
			this.lblUptime.Text = this.GetSystemUpTime();
			this.Refresh();
		}
		private void SystemUptime_Load(object sender, EventArgs e)
		{
			this.lblUptime.ForeColor = this.ComponentTextColor;
			lblUptime.Text = GetSystemUpTime();
			// The timer starts only after the label has its first value.
			timer1.Enabled = true;
		}

		public override void SuspendComponent()
		{
			base.SuspendComponent ();
			this.timer1.Enabled = false;
		}

		public override void ResumeComponent()
		{
			base.ResumeComponent ();
			this.timer1.Enabled = true;
			// A closed (shrunk) panel shows the uptime in its title, so the label is not updated
			// on this path.
			if (this.Closed)
			{
				this.ComponentTitle = "Uptime: " + this.GetShortSystemUpTime();
				this.Refresh();
				return;
			}
			this.ComponentTitle = "System Uptime";
			this.Refresh();
			this.lblUptime.Text = this.GetSystemUpTime();
		}

		public override void ClosingComponent()
		{
			// This event is raised when the component is closing, i.e. the Main Form is closing.
			// Please use this method to do any clean up!
			base.ClosingComponent ();
			// Stopping the timer here keeps Tick from touching the label while the form is
			// closing.
			this.timer1.Dispose();
		}
	}
}
