using System;
using System.Reflection;
using Microsoft.VisualStudio.Shell;

namespace SyvoRix.VS10X.ScrollMap.Example
{
	/// <summary>Does the host's part, which Visual Studio does for the extension: loads the package, gets its service as another extension would and shows the information dialog</summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			var package = new VS10xScrollMapPackage();
			// Visual Studio's SetSite ends in Initialize; SetSite itself needs WPF, which does not run here
			typeof(Package).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(package, null);
			var scrollMapService = ((IServiceProvider)package).GetService(typeof(SID_ScrollMapService)) as IScrollMapService;
			scrollMapService.ShowOptions();
		}
	}
}
