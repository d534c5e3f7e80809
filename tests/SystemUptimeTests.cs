/*
 * Drives the uptime component as the host does, reading its private label and timer and calling
 * its private tick handler through reflection. It then parses the uptime text back into
 * milliseconds. Each test builds its own shown panel, and blanks the label or title first where
 * the next call must rewrite it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using Uptime = SystemUptime.SystemUptime;

public class SystemUptimeTests
{
	// The component as the host uses it: created, InitializeControl called, placed on a Form that is shown.
	private static Uptime Show()
	{
		Uptime panel = new Uptime();
		panel.InitializeControl();
		Form form = new Form();
		form.Controls.Add(panel);
		form.Show();
		return panel;
	}

	/// <summary>
	/// Reads a private instance field by name; if GetField finds no such field it returns null, and
	/// the test fails with a NullReferenceException.
	/// </summary>
	private static T Get<T>(Uptime panel, string field)
	{
		return (T)typeof(Uptime).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
	}

	private static Label Label(Uptime panel) { return Get<Label>(panel, "lblUptime"); }
	private static Timer Timer(Uptime panel) { return Get<Timer>(panel, "timer1"); }

	private static void Tick(Uptime panel)
	{
		// Calls the handler directly with a null sender, so a test needs no wait for the timer.
		typeof(Uptime).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });
	}

	// Parses the long form ("1 days,  1 hours, 1 mins") or the short one ("1d  1h 1m") back to
	// milliseconds and checks it against the tick count read before and after.
	private static void AssertUptime(string text, bool shortForm, long before)
	{
		// TickCount is an int of milliseconds that turns negative after about 24.9 days; the uint
		// cast keeps it positive to about 49.7 days.
		long after = (uint)Environment.TickCount;
		string days = shortForm ? "d" : " days,", hours = shortForm ? "h" : " hours,", mins = shortForm ? "m" : " mins";
		// Days and hours are optional, so "5 mins" gives d = h = 0. In the long form the hours
		// part opens with its own space, hence two spaces after "days,".
		Match match = Regex.Match(text, "^(?:(\\d+)" + days + " )?(?: (\\d+)" + hours + " )?(\\d+)" + mins + "$");
		Assert.True(match.Success, text);
		long d = match.Groups[1].Success ? long.Parse(match.Groups[1].Value) : 0;
		long h = match.Groups[2].Success ? long.Parse(match.Groups[2].Value) : 0;
		long m = long.Parse(match.Groups[3].Value);
		Assert.True(h < 24 && m < 60, text);
		// "1 days,  1 hours, 1 mins" gives 86,400,000 + 3,600,000 + 60,000 = 90,060,000 ms. The
		// lower bound allows a minute below before, so a count shown in whole minutes passes.
		Assert.InRange(d * 86400000 + h * 3600000 + m * 60000, before - 60000, after);
	}

	[Fact]
	public void LoadShowsTheLongFormAndStartsTheTimer()
	{
		long before = (uint)Environment.TickCount;
		Uptime panel = Show();
		AssertUptime(Label(panel).Text, false, before);
		Assert.True(Timer(panel).Enabled);
	}

	[Fact]
	public void MinuteTickRenewsTheLabelOrTheTitleOfAShrunkPanel()
	{
		Uptime panel = Show();
		panel.ComponentTitle = "";
		Label(panel).Text = "";
		long before = (uint)Environment.TickCount;
		Tick(panel);
		Assert.Equal("System Uptime", panel.ComponentTitle);
		AssertUptime(Label(panel).Text, false, before);

		// The host gives a minimized panel this height, and the tick then writes the short form
		// into the title.
		panel.Height = 18;
		Tick(panel);
		Assert.StartsWith("Uptime: ", panel.ComponentTitle);
		// Substring(8) drops the eight characters of "Uptime: ".
		AssertUptime(panel.ComponentTitle.Substring(8), true, before);
	}

	[Fact]
	public void MinimizeShowsTheShortFormAsTitleAndMaximizeRenewsTheLabel()
	{
		Uptime panel = Show();
		long before = (uint)Environment.TickCount;
		panel.ComponentMinimized();
		AssertUptime(panel.ComponentTitle, true, before);

		Label(panel).Text = "";
		panel.ComponentMaximized();
		Assert.Equal("System Uptime", panel.ComponentTitle);
		AssertUptime(Label(panel).Text, false, before);
	}

	[Fact]
	public void SuspendStopsTheTimerAndResumeRestartsItAndRenews()
	{
		Uptime panel = Show();
		panel.SuspendComponent();
		Assert.False(Timer(panel).Enabled);

		Label(panel).Text = "";
		long before = (uint)Environment.TickCount;
		panel.ResumeComponent();
		Assert.True(Timer(panel).Enabled);
		Assert.Equal("System Uptime", panel.ComponentTitle);
		AssertUptime(Label(panel).Text, false, before);

		panel.SuspendComponent();
		// Here Closed, not the height, marks the panel as shrunk.
		panel.Closed = true;
		panel.ResumeComponent();
		Assert.True(Timer(panel).Enabled);
		Assert.StartsWith("Uptime: ", panel.ComponentTitle);
		AssertUptime(panel.ComponentTitle.Substring(8), true, before);
	}

	[Fact]
	public void ThemeAndMenuReachTheLabel()
	{
		Uptime panel = Show();
		// The label shares the component's menu, so a right-click on it opens the host's commands.
		Assert.Same(panel.thisComponentMenu, Label(panel).ContextMenu);

		Font font = new Font(FontFamily.GenericSerif, 11F, FontStyle.Bold);
		panel.ComponentTextColor = Color.DarkRed;
		panel.ComponentFont = font;
		panel.CheckThemeElements();
		Assert.Equal(Color.DarkRed, Label(panel).ForeColor);
		Assert.Same(font, Label(panel).Font);
	}

	[Fact]
	public void ClosingStopsTheTimer()
	{
		Uptime panel = Show();
		panel.ClosingComponent();
		Assert.False(Timer(panel).Enabled);
	}
}
