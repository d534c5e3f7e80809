// Stand-in for the dashboard host's component attributes: each keeps its value for the host to read.
using System;
namespace STOPNetwork.Dashboard.Components.Attributes
{
	public class ComponentTitleAttribute : Attribute
	{
		public readonly string Title;
		public ComponentTitleAttribute(string title) { Title = title; }
	}

	public class CanSuspendAttribute : Attribute { }

	public class InitialHeightAttribute : Attribute
	{
		public readonly int Height;
		public InitialHeightAttribute(int height) { Height = height; }
	}

	public class ComponentIconAttribute : Attribute
	{
		public readonly string Icon;
		public ComponentIconAttribute(string icon) { Icon = icon; }
	}
}
