using System;
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;

namespace SyvoRix.VS10X.Common
{
	#region Support
	/// <summary>Helpers shared by the extensions</summary>
	public static class Support
	{
		#region Data Members

		/// <summary>The IVsUserData key under which an IVsTextView holds its IWpfTextViewHost</summary>
		private static readonly Guid _guidIWpfTextViewHost = new Guid("8C40265E-9FDB-4F54-A0FD-EBB72B7D0476");

		#endregion

		#region Public Functions

		/// <summary>Get the object stored under a key in the Properties of the IWpfTextView behind an IVsTextView</summary>
		/// <param name="vsTextView">The window frame text view, may be null</param>
		/// <param name="cache">Objects already found, per view, may be null</param>
		/// <param name="key">The key of the property</param>
		/// <returns>The stored object, or null when the view has none</returns>
		public static T TryGetObjectFromTextView<T>(IVsTextView vsTextView, Dictionary<IWpfTextView, T> cache, string key) where T : class
		{
			try
			{
				var userData = vsTextView as IVsUserData;
				if (userData == null)
				{
					return null;
				}
				var guid = _guidIWpfTextViewHost;
				object holder;
				if (userData.GetData(ref guid, out holder) != VSConstants.S_OK || !(holder is IWpfTextViewHost))
				{
					return null;
				}
				var wpfTextView = ((IWpfTextViewHost)holder).TextView;
				T found;
				if (cache != null && cache.TryGetValue(wpfTextView, out found))
				{
					return found;
				}
				if (!wpfTextView.Properties.TryGetProperty(key, out found))
				{
					return null;
				}
				if (cache != null)
				{
					cache[wpfTextView] = found;
					wpfTextView.Closed += (sender, e) => cache.Remove(wpfTextView);
				}
				return found;
			}
			catch (Exception ex)
			{
				Xout.LogExc(ex);
				return null;
			}
		}

		#endregion
	}
	#endregion
}
