using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SyvoRix.VS10X.Common;
using Microsoft.VisualStudio.Text;

namespace SyvoRix.VS10X.ScrollMap
{
	/// <summary>User control containing scroll map functionality</summary>
	public partial class ScrollMapUI
	{
		#region Data Members

		/// <summary>
		/// Each kind pairs a fill at alpha 112 (about 44% opaque) with a fully opaque border, so
		/// marks that overlap stay readable.
		/// </summary>
		private readonly SolidColorBrush _brushBackgroundExtFind1 = new SolidColorBrush(Color.FromArgb(112, 0, 255, 0)); // Light Green
		private readonly SolidColorBrush _brushBorderExtFind1 = new SolidColorBrush(Color.FromArgb(255, 0, 216, 0));
		private readonly SolidColorBrush _brushBackgroundExtFind2 = new SolidColorBrush(Color.FromArgb(112, 255, 255, 0)); // Light Yellow
		private readonly SolidColorBrush _brushBorderExtFind2 = new SolidColorBrush(Color.FromArgb(255, 216, 216, 0));
		private readonly SolidColorBrush _brushBackgroundFindRefs = new SolidColorBrush(Color.FromArgb(112, 0, 255, 255)); // Light Cyan
		private readonly SolidColorBrush _brushBorderFindRefs = new SolidColorBrush(Color.FromArgb(255, 0, 216, 216));
		private readonly SolidColorBrush _brushBackgroundCodeAnalyzer = new SolidColorBrush(Color.FromArgb(112, 255, 0, 0)); // Light Red
		private readonly SolidColorBrush _brushBorderCodeAnalyzer = new SolidColorBrush(Color.FromArgb(255, 216, 0, 0));
		private readonly SolidColorBrush _brushBackgroundSpellingChecker = new SolidColorBrush(Color.FromArgb(112, 0, 175, 0)); // Light Spell Green
		private readonly SolidColorBrush _brushBorderSpellingChecker = new SolidColorBrush(Color.FromArgb(255, 0, 216, 0));
		private readonly SolidColorBrush _brushBackgroundReviewStrings = new SolidColorBrush(Color.FromArgb(112, 0, 0, 255)); // Light Blue
		private readonly SolidColorBrush _brushBorderReviewStrings = new SolidColorBrush(Color.FromArgb(255, 0, 0, 216));
		/// <summary>
		/// The strip is partly see-through at rest (alpha 176) and goes fully opaque while the
		/// mouse is over it; the MouseEnter and MouseLeave handlers switch between the two.
		/// </summary>
		private readonly SolidColorBrush _brushBackgroundCanvas = new SolidColorBrush(Color.FromArgb(176, 238, 238, 238));
		private readonly SolidColorBrush _brushBackgroundCanvasHover = new SolidColorBrush(Color.FromArgb(255, 238, 238, 238));
		private readonly Thickness _borderThickness = new Thickness(1);

		#endregion

		#region EF: ScrollMapItemClicked

		/// <summary>ScrollMap Event Fired Event Args</summary>
		public class ScrollMapItemClickEventArgs : EventArgs
		{
			/// <summary>ITrackingSpan property</summary>
			public ITrackingSpan TrackingSpan { get; set; }

			/// <summary>Construct a new instance of the ScrollMapItemClickEventArgs class</summary>
			/// <param name="trackingSpan">Tracking span of the scroll map item</param>
			public ScrollMapItemClickEventArgs(ITrackingSpan trackingSpan)
			{
				TrackingSpan = trackingSpan;
			}
		}

		/// <summary>A scroll map item was clicked</summary>
		public event EventHandler<ScrollMapItemClickEventArgs> ScrollMapItemClick;

		/// <summary>Fire a ScrollMapItemClicked event</summary>
		/// <param name="trackingSpan">the associated tracking span</param>
		private void OnScrollMapItemClick(ITrackingSpan trackingSpan)
		{
			// The delegate is copied to a local first, so a handler removed on another thread
			// between the null check and the call cannot cause a null call.
			var handler = ScrollMapItemClick;
			if (handler != null)
			{
				handler(this, new ScrollMapItemClickEventArgs(trackingSpan));
			}
		}

		#endregion

		public ScrollMapUI()
		{
			InitializeComponent();
			host.Background = _brushBackgroundCanvas;
		}

		/// <summary>Clear the scroll map of all items</summary>
		public void Clear()
		{
			try
			{
				// This removes every mark whatever its kind; the accessor's Clear(kind) is the one
				// that clears only a single kind.
				host.Children.Clear();
				UpdateLayout();
			}
			catch (Exception ex)
			{
				Xout.LogExc(ex);
			}
		}

		/// <summary>Add an item to the scroll map</summary>
		/// <param name="y1">The percent position of where to start in the scroll map</param>
		/// <param name="y2">The percent position of where to stop in the scroll map</param>
		/// <param name="tspan">The associated tracking span</param>
		/// <param name="kind">The kind of item: Extended Find 1, Extended Find2, etc</param>
		public void AddItem(double y1, double y2, ITrackingSpan tspan, ScrollMapKind kind)
		{
			try
			{
				var border = new Border();
				// y1 and y2 are used directly as the canvas top and the height, so the caller must
				// have already scaled them to pixels; if y2 is below y1 the height is negative and
				// becomes the 3-pixel minimum.
				_InitBorder(border, (y2 - y1), y1, kind);
				// The click handler reads the tracking span back from Tag, so a mark added with a
				// null span shows but raises no click event.
				border.Tag = tspan;
				border.MouseLeftButtonUp += border_MouseLeftButtonUp;
				border.Cursor = Cursors.Hand;
				host.Children.Add(border);
			}
			catch (Exception ex)
			{
				Xout.LogExc(ex);
			}
		}

		#region Event Handlers

		private void border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				var border = sender as Border;
				if (border == null)
				{
					return;
				}
				// Tracking spans follow later edits to the buffer, so a click goes to where the
				// text is now, not where it was when the mark was added.
				var trackingSpan = border.Tag as ITrackingSpan;
				if (trackingSpan != null)
				{
					OnScrollMapItemClick(trackingSpan);
				}
			}
			catch (Exception ex)
			{
				Xout.LogExc(ex);
			}
		}

		#endregion

		#region Private Functions

		/// <summary>Initialize the Border for the associated canvas</summary>
		/// <param name="border">Border to initialize</param>
		/// <param name="height">height in pixels</param>
		/// <param name="top">top position in pixels</param>
		/// <param name="kind">The kind of item: Extended Find1, Extended Find2, etc</param>
		private void _InitBorder(Border border, double height, double top, ScrollMapKind kind)
		{
			// Every mark is 5 pixels wide and set 1 pixel in from the left edge, so it stays
			// inside a narrow strip.
			border.Width = 5;
			// A very short span could give a mark too thin to see or click; its height is raised
			// to at least 3 pixels, so y1 = 40 and y2 = 40.5 still draw from 40 to 43.
			if (height <= 3)
			{
				height = 3;
			}
			border.Height = height;
			// ScrollMapKind.None, or any value not listed here, gets no brushes, so the mark keeps
			// its border thickness but shows no color.
			switch (kind)
			{
				case ScrollMapKind.ExtFind1:
					border.Background = _brushBackgroundExtFind1;
					border.BorderBrush = _brushBorderExtFind1;
					break;
				case ScrollMapKind.ExtFind2:
					border.Background = _brushBackgroundExtFind2;
					border.BorderBrush = _brushBorderExtFind2;
					break;
				case ScrollMapKind.FindRefs:
					border.Background = _brushBackgroundFindRefs;
					border.BorderBrush = _brushBorderFindRefs;
					break;
				case ScrollMapKind.CodeAnalyzer:
					border.Background = _brushBackgroundCodeAnalyzer;
					border.BorderBrush = _brushBorderCodeAnalyzer;
					break;
				case ScrollMapKind.SpellingChecker:
					border.Background = _brushBackgroundSpellingChecker;
					border.BorderBrush = _brushBorderSpellingChecker;
					break;
				case ScrollMapKind.ReviewStrings:
					border.Background = _brushBackgroundReviewStrings;
					border.BorderBrush = _brushBorderReviewStrings;
					break;
			}
			border.BorderThickness = _borderThickness;
			border.ToolTip = "Click to bring into view";
			Canvas.SetLeft(border, 1);
			Canvas.SetTop(border, top);
		}

		#endregion

		#region Canvas hover

		/// <summary>Scroll bar mouse enter</summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event args</param>
		private void host_MouseEnter(Object sender, MouseEventArgs e)
		{
			try
			{
				host.Background = _brushBackgroundCanvasHover;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>Scroll bar mouse leave</summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event args</param>
		private void host_MouseLeave(Object sender, MouseEventArgs e)
		{
			try
			{
				host.Background = _brushBackgroundCanvas;
			}
			catch (Exception)
			{
			}
		}

		#endregion
	}
}
