// Stand-in for the dashboard host: a window that loads a component assembly as the host loads a
// plug-in, reads the component's attributes and makes the host's calls on its panel.
// Usage: mono DashboardHost.exe Component.dll
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using STOPNetwork.Dashboard.Components;
using STOPNetwork.Dashboard.Components.Attributes;
namespace DashboardHost
{
	public class HostWindow : Form
	{
		private readonly ComponentControl panel;

		[STAThread]
		public static void Main(string[] args)
		{
			Assembly assembly = Assembly.LoadFrom(args[0]);
			Type type = Array.Find(assembly.GetTypes(), t => t.IsSubclassOf(typeof(ComponentControl)));
			Application.Run(new HostWindow((ComponentControl)Activator.CreateInstance(type)));
		}

		public HostWindow(ComponentControl panel)
		{
			this.panel = panel;
			Type type = panel.GetType();
			Text = panel.ComponentTitle = Find<ComponentTitleAttribute>(type).Title;
			int initialHeight = Find<InitialHeightAttribute>(type).Height;
			string icon = Path.Combine(Path.GetDirectoryName(type.Assembly.Location), Find<ComponentIconAttribute>(type).Icon);
			Icon = Icon.FromHandle(new Bitmap(icon).GetHicon());
			panel.InitializeControl();

			// The host's commands for the panel, on its menu: a right-click on the label or the title strip.
			panel.ContextMenu = panel.thisComponentMenu;
			Menu.MenuItemCollection items = panel.thisComponentMenu.MenuItems;
			items.Add("Minimize", delegate { SetPanelHeight(true, 18); panel.ComponentMinimized(); });
			items.Add("Maximize", delegate { SetPanelHeight(false, initialHeight); panel.ComponentMaximized(); });
			if (Find<CanSuspendAttribute>(type) != null)
			{
				items.Add("Suspend", delegate { panel.SuspendComponent(); });
				items.Add("Resume", delegate { panel.ResumeComponent(); });
			}
			items.Add("Change theme", delegate
			{
				panel.ComponentTextColor = Color.DarkBlue;
				panel.ComponentFont = new Font(FontFamily.GenericSerif, 9F, FontStyle.Bold);
				panel.CheckThemeElements();
			});

			Controls.Add(panel);
			SetPanelHeight(false, initialHeight);
		}

		private static T Find<T>(Type type) where T : Attribute
		{
			return (T)Attribute.GetCustomAttribute(type, typeof(T));
		}

		private void SetPanelHeight(bool closed, int height)
		{
			panel.Closed = closed;
			panel.Height = height;
			ClientSize = panel.Size;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			panel.ClosingComponent();
			base.OnFormClosing(e);
		}
	}
}
