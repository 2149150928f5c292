using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using SyvoRix.VS10X.Common;
using Microsoft.VisualStudio.Shell;

namespace SyvoRix.VS10X.ScrollMap
{
	#region Register and Construction
	/// <summary>VS10x Scroll Map Package</summary>
	[PackageRegistration(UseManagedResourcesOnly = true)]
	[InstalledProductRegistration("VS10x Scroll Map Package", "VS10x Scroll Map Package", "1.0")]
	[ProvideService(typeof(SID_ScrollMapService), ServiceName = "VS10x Scroll Map Controller Service")]
	[Guid("996522C7-B683-47E3-8F4C-CD64996F7052")]
	public sealed class VS10xScrollMapPackage : Package
	{
		/// <summary>Initialization of the VS10xScrollMap in which we instantiate and register the Service</summary>
		protected override void Initialize()
		{
			base.Initialize();

			try
			{
				var scrollMapService = new ScrollMapService();
				// A constructor never returns null, so this check is always true; the service is
				// registered only if the constructor did not throw.
				if (scrollMapService != null)
				{ // only register service if it has been created without exception or null
					((IServiceContainer)this).AddService(typeof(SID_ScrollMapService), scrollMapService, true);
				}
				else
				{
					Xout.LogInf("Registrar.Initialize - could not create ScrollMapService is null");
				}
			}
			catch (Exception ex)
			{
				Xout.LogExc(ex);
			}
		}
	}
	#endregion

	#region ScrollMap Service
	/// <summary>Scroll Map Service</summary>
	public class ScrollMapService : IScrollMapService
	{
		#region Data Members

		private System.Collections.Generic.Dictionary<Microsoft.VisualStudio.Text.Editor.IWpfTextView, IScrollMapAccessor> _scrollMaps;

		#endregion

		#region Private Functions

		/// <summary>Get the specific instance of the IScrollMapAccessor for the text view (creates if not exist)</summary>
		/// <param name="vstextView">The window frame text view</param>
		/// <returns>The specific instance of the scroll bar accessor or null</returns>
		private IScrollMapAccessor _GetScrollMapAccessor(Microsoft.VisualStudio.TextManager.Interop.IVsTextView vstextView)
		{
			// One accessor is kept per IWpfTextView in _scrollMaps, and the string key is passed
			// so the same per-view instance is found again. A null result means the view has no
			// scroll map, and callers then do nothing.
			return Support.TryGetObjectFromTextView(vstextView, _scrollMaps, "ScrollMap72");
		}

		#endregion

		#region Constructor

		/// <summary>Construct a new instance of the ScrollMapService class</summary>
		public ScrollMapService()
		{
			try
			{
				// If this fails, _scrollMaps stays null and that null is passed on to every
				// lookup.
				_scrollMaps = new System.Collections.Generic.Dictionary<Microsoft.VisualStudio.Text.Editor.IWpfTextView, IScrollMapAccessor>();
			}
			catch (Exception ex)
			{
				Xout.LogExc(ex);
			}
		}
		#endregion

		#region Public Functions

		/// <summary>Add an item to the scroll map</summary>
		/// <param name="vstextView">The window frame text view</param>
		/// <param name="start">The start position of the scroll map</param>
		/// <param name="length">The length of the scroll map</param>
		/// <param name="kind">The kind of item (Extended Find 1 or 2, etc)</param>
		public void AddItem(Microsoft.VisualStudio.TextManager.Interop.IVsTextView vstextView, Int32 start, Int32 length, ScrollMapKind kind)
		{
			// Add and Clear return without doing anything when the view has no accessor, so
			// callers do not need to check whether a scroll map exists first.
			var scrollMapAccessor = _GetScrollMapAccessor(vstextView);
			if (scrollMapAccessor == null)
			{
				return;
			}
			scrollMapAccessor.AddItem(start, length, kind);
		}

		/// <summary>Clear all items of the indicated kind from the scroll map</summary>
		/// <param name="vstextView">The window frame text view</param>
		/// <param name="kind">The kind of item (Extended Find 1 or 2, etc)</param>
		public void Clear(Microsoft.VisualStudio.TextManager.Interop.IVsTextView vstextView, ScrollMapKind kind)
		{
			var scrollMapAccessor = _GetScrollMapAccessor(vstextView);
			if (scrollMapAccessor == null)
			{
				return;
			}
			scrollMapAccessor.Clear(kind);
		}

		/// <summary>Show the Scroll Map Options</summary>
		public void ShowOptions()
		{
			using (var fInfo = new FInfo())
			{
				// ShowDialog is modal and blocks the caller until the options form is closed; closing
				// only hides it, so it is disposed here.
				fInfo.ShowDialog();
			}
		}
		#endregion
	}
	#endregion
}
