using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.TextManager.Interop;

namespace SyvoRix.VS10X.ScrollMap
{
	#region IScrollMapAccessor
	/// <summary>A Scroll Map Accessor is an interface onto a specific code window's Scroll Map</summary>
	public interface IScrollMapAccessor
	{
		#region Public Functions

		/// <summary>Add an item to the scroll map</summary>
		/// <param name="start">The start position of the scroll map</param>
		/// <param name="length">The length of the scroll map</param>
		/// <param name="kind">The kind of item (Extended Find 1 or 2, etc)</param>
		void AddItem(Int32 start, Int32 length, ScrollMapKind kind);

		/// <summary>Clear all items of the indicated kind from the scroll map</summary>
		/// <param name="kind">The kind of item (Extended Find 1 or 2, etc)</param>
		void Clear(ScrollMapKind kind);

		#endregion
	}
	#endregion

	#region A Scroll Kind is an enumeration of all different kinds of scroll map items

	/// <summary>ScrollMapKinds is an enumeration of possible kinds for a scroll map</summary>
	public enum ScrollMapKind
	{
		/// <summary>None</summary>
		None = 0,
		/// <summary>Extended Find Page 1</summary>
		ExtFind1,
		/// <summary>Extended Find Page 2</summary>
		ExtFind2,
		/// <summary>Find All References</summary>
		FindRefs,
		/// <summary>Code Analyzer</summary>
		CodeAnalyzer,
		/// <summary>Spelling Checker</summary>
		SpellingChecker,
		/// <summary>Review Strings</summary>
		ReviewStrings,
	}

	#endregion

	#region The Registration of the SID_ScrollMapService Controller name
	/// <summary>Service id of the Scroll Map Service: get the service as GetService(typeof(SID_ScrollMapService)) as IScrollMapService</summary>
	[Guid("1C1B8352-24EA-43F9-B746-315B10285F2A")]
	public interface SID_ScrollMapService
	{
	}

	/// <summary>Scroll Map Service</summary>
	[Guid("49C78F8D-2FB8-40F6-B85F-135BEBCF72FA")]
	public interface IScrollMapService
	{
		#region Public Functions

		/// <summary>Add an item to the scroll map</summary>
		/// <param name="vstextView">The window frame text view</param>
		/// <param name="start">The start position of the scroll map</param>
		/// <param name="length">The length of the scroll map</param>
		/// <param name="kind">The kind of item (Extended Find 1 or 2, etc)</param>
		void AddItem(IVsTextView vstextView, Int32 start, Int32 length, ScrollMapKind kind);

		/// <summary>Clear all items of the indicated kind from the scroll map</summary>
		/// <param name="vstextView">The window frame text view</param>
		/// <param name="kind">The kind of item (Extended Find 1 or 2, etc)</param>
		void Clear(IVsTextView vstextView, ScrollMapKind kind);

		/// <summary>Show the Scroll Map Options</summary>
		void ShowOptions();
		#endregion
	}
	#endregion
}
