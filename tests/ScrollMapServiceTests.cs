using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Moq;
using Xunit;

namespace SyvoRix.VS10X.ScrollMap.Tests
{
	/// <summary>The scroll map service as another extension reaches it, through the package that Visual Studio loads</summary>
	public class ScrollMapServiceTests
	{
		#region Private Functions

		/// <summary>Initialize the package as Visual Studio's SetSite does, and get its service by its service id</summary>
		private static object _GetService()
		{
			var package = new VS10xScrollMapPackage();
			typeof(Package).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(package, null);
			return ((IServiceProvider)package).GetService(typeof(SID_ScrollMapService));
		}

		#endregion

		[Fact]
		public void Initialize_RegistersScrollMapServiceUnderItsServiceId()
		{
			Assert.IsType<ScrollMapService>(_GetService());
		}

		[Fact]
		public void AddItemAndClear_OnViewWithoutScrollMap_DoNothing()
		{
			var service = (IScrollMapService)_GetService();
			// No view, and a view that holds no editor view (its IVsUserData gives none)
			var textViewWithoutHost = new Mock<IVsTextView>();
			textViewWithoutHost.As<IVsUserData>();
			foreach (var textView in new[] { null, textViewWithoutHost.Object })
			{
				service.AddItem(textView, 120, 5, ScrollMapKind.ExtFind1);
				service.Clear(textView, ScrollMapKind.ExtFind1);
			}
		}

		[Fact]
		public void ShowOptions_ShowsInformationDialogWithItsResources()
		{
			string title = null, text = null;
			System.Drawing.Image picture = null;
			FInfo shown = null;
			var timer = new Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				var dialog = Application.OpenForms.OfType<FInfo>().FirstOrDefault();
				if (dialog == null)
				{
					return;
				}
				timer.Stop();
				shown = dialog;
				title = dialog.Text;
				text = dialog.Controls["lblInfo"].Text;
				picture = ((PictureBox)dialog.Controls.Find("pictureBox1", true).Single()).Image;
				dialog.Close();
			};
			timer.Start();

			((IScrollMapService)_GetService()).ShowOptions();

			Assert.Equal("VS10x Scroll Map", title);
			Assert.StartsWith("The scroll map marks find results", text);
			Assert.Equal(new System.Drawing.Size(478, 122), picture.Size);
			// A closed modal dialog is only hidden; ShowOptions must release it
			Assert.True(shown.IsDisposed);
		}
	}
}
