// Stand-in for the dashboard host's component base class: only the members that the component uses.
using System.Drawing;
using System.Windows.Forms;
namespace STOPNetwork.Dashboard.Components
{
	public class ComponentControl : UserControl
	{
		public ContextMenu thisComponentMenu = new ContextMenu();
		public string ComponentTitle { get; set; }
		public Color ComponentTextColor { get; set; } = SystemColors.ControlText;
		public Font ComponentFont { get; set; } = Control.DefaultFont;
		public bool Closed { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Brush brush = new SolidBrush(ComponentTextColor))
				e.Graphics.DrawString(ComponentTitle, ComponentFont, brush, 2, 2);
		}

		public virtual void CheckThemeElements() { Invalidate(); }
		public virtual void InitializeControl() { }
		public virtual void ComponentMinimized() { }
		public virtual void ComponentMaximized() { }
		public virtual void SuspendComponent() { }
		public virtual void ResumeComponent() { }
		public virtual void ClosingComponent() { }
	}
}
