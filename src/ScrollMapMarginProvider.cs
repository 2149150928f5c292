/*
 * Draws marker bars beside the editor's vertical scroll bar for text spans reported under six
 * kinds, and scrolls to a span when its marker is clicked. The provider builds at most one margin
 * per document view, only for listed content types and only once a DTE object can be obtained.
 * Callers push spans through AddItem, which stores them as tracking spans in a pending list for
 * their kind and redraws. Each redraw folds the pending spans into a normalized collection per
 * kind, translated to the current snapshot, and turns every span's start and end into scroll-bar Y
 * coordinates for ScrollMapUI. Viewport height changes and outlining collapse or expand also
 * redraw, and the margin reports a width of 7 while any collection holds spans.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Outlining;
using Microsoft.VisualStudio.Utilities;

using SyvoRix.VS10X.Common;

namespace SyvoRix.VS10X.ScrollMap
{
    /// <summary>
    /// MEF exports this as a margin provider for document views whose content type is "text" or
    /// derives from it, placed before the vertical scroll bar inside the scroll bar's container.
    /// The narrower language filter is applied inside CreateMargin.
    /// </summary>
    [Export(typeof(IWpfTextViewMarginProvider))]
    [Name("SyvoRixScrollMapMargin")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    [ContentType("text")]
    [Order(Before = PredefinedMarginNames.VerticalScrollBar)]
    [MarginContainer(PredefinedMarginNames.VerticalScrollBarContainer)]
    internal sealed class ScrollMapMarginProvider : IWpfTextViewMarginProvider
    {
        /// <summary>
        /// Filled in by MEF composition after construction; the null initializer only satisfies the
        /// compiler.
        /// </summary>
        [Import]
        IOutliningManagerService _outliningManagerService = null;

        /// <summary>
        /// Cached on the provider, so the DTE lookup runs only until it first succeeds and is then
        /// shared by every later view this provider serves.
        /// </summary>
        EnvDTE80.DTE2 _dte2 = null;

        bool _log = false;
        

        /// <summary>
        /// Returns null, meaning no margin, for unsupported content types, when no DTE object can
        /// be had, or on any exception, which is logged.
        /// </summary>
        IWpfTextViewMargin IWpfTextViewMarginProvider.CreateMargin(IWpfTextViewHost wpfTextViewHost, IWpfTextViewMargin marginContainer)
        {
            string contentType;
            DteAdapter dteAdapter;
            try
            {
                // If the content type cannot be read, contentType stays empty, is not in the list,
                // and the view gets no margin.
                contentType = string.Empty;
                // Any failure reading the content type leaves the empty string, which the list
                // check then rejects.
                try { contentType = wpfTextViewHost.TextView.TextBuffer.ContentType.TypeName; }
                catch { }

                if (!_supportedLanguages.Contains(contentType))
                {
                    Xout.LogInf("Language '{0}' not supported by ScrollMap", contentType);
                    return null;
                }
                // Once a DTE2 has been found, later calls skip the adapter. A null result is not
                // cached, so the next view tries again.
                if (_dte2 == null)
                {
                    dteAdapter = new DteAdapter(wpfTextViewHost.TextView.TextBuffer);
                    _dte2 = dteAdapter.DTE2;
                    if (_dte2 == null)
                    {
                        Xout.LogInf("ScrollMapMarginProvider.CreateMargin: Dte is null, cannot continue.");
                        return null;
                    }
                }
                // A missing outlining manager is tolerated: the margin then skips collapse and
                // expand events and region expansion on click.
                IOutliningManager outliningManager = null;
                try { outliningManager = _outliningManagerService.GetOutliningManager(wpfTextViewHost.TextView); }
                catch { }

                // The singleton property keyed "ScrollMap72" keeps one ScrollMap per text view, so
                // a repeated CreateMargin call for the same view returns the existing instance
                // instead of a second margin. The factory lambda runs only on the first call.
                return (ScrollMap)wpfTextViewHost.TextView.Properties.GetOrCreateSingletonProperty<IScrollMapAccessor>(
                    "ScrollMap72",
                    () => new ScrollMap(wpfTextViewHost, outliningManager)
                    );
            }
            catch (Exception exc)
            {
                Xout.LogExc(exc);
                return null;
            }
        }

        /// <summary>
        /// Matched against ContentType.TypeName with ordinal, case-sensitive string equality, so a
        /// type name must appear here exactly as spelled.
        /// </summary>
        readonly List<string> _supportedLanguages = new List<string>() { //content type
            "CSharp", 
            "Basic", 
            "XAML", 
            "XML", 
            "plaintext", 
            "C/C++", 
            "projection"
        };


        /// <summary>
        /// Owns the per-view state: pending tracking spans and normalized span collections for each
        /// ScrollMapKind, the lazily found scroll bar, and the UI element that draws markers and
        /// raises clicks.
        /// </summary>
        class ScrollMap : IWpfTextViewMargin, IScrollMapAccessor
        {

            public ScrollMap(IWpfTextViewHost wpfTextViewHost, IOutliningManager outliningManager)
            {
                try
                {
                    // A null host or buffer returns early with no events hooked and no UI, so
                    // VisualElement is null and every later redraw exits at its first check.
                    if (wpfTextViewHost == null) //must be first
                    {
                        return;
                    }
                    _wpfTextViewHost = wpfTextViewHost;
                    _textBuffer = _wpfTextViewHost.TextView.TextBuffer;
                    if (_textBuffer == null)
                    {
                        return;
                    }

                    _outliningManager = outliningManager;

                    // Events are hooked before the UI exists; a redraw fired in between would find
                    // _scrollMapUI null and return.
                    _ConnectEvents();
                    _scrollMapUI = new ScrollMapUI();
                    _scrollMapUI.ScrollMapItemClick += new EventHandler<ScrollMapUI.ScrollMapItemClickEventArgs>(_scrollMapUI_ScrollMapItemClick);
                }
                catch (Exception exc)
                {
                    Xout.LogExc(exc);
                }
            }

            void _ConnectEvents()
            {
                _wpfTextViewHost.TextView.ViewportHeightChanged += new EventHandler(_TextView_ViewportHeightChanged);
                if (_outliningManager != null)
                {
                    _outliningManager.RegionsCollapsed += new EventHandler<RegionsCollapsedEventArgs>(_outliningManager_RegionsCollapsed);
                    _outliningManager.RegionsExpanded += new EventHandler<RegionsExpandedEventArgs>(_outliningManager_RegionsExpanded);
                }
            }
            void _DisconnectEvents()
            {
                try
                {
                    _wpfTextViewHost.TextView.ViewportHeightChanged -= new EventHandler(_TextView_ViewportHeightChanged);
                    if (_outliningManager != null)
                    {
                        _outliningManager.RegionsCollapsed -= new EventHandler<RegionsCollapsedEventArgs>(_outliningManager_RegionsCollapsed);
                        _outliningManager.RegionsExpanded -= new EventHandler<RegionsExpandedEventArgs>(_outliningManager_RegionsExpanded);
                    }
                }
                catch { }
            }
            /// <summary>
            /// The scroll bar is looked up on first use and cached. While the lookup fails, each
            /// redraw logs, returns false and tries again next time.
            /// </summary>
            bool _InitVSB()
            {
                if (_vsb == null)
                {
                    try { _vsb = _wpfTextViewHost.GetTextViewMargin(PredefinedMarginNames.VerticalScrollBar) as IVerticalScrollBar; }
                    catch { }

                    if (_vsb == null)
                    {
                        Xout.LogInf("ScrollMap, could not get vertical scroll bar, exiting");
                        return false;
                    }
                }
                // At this point _vsb is known to be non-null, so this returns true.
                return !(_vsb == null);
            }
            


            void _TextView_ViewportHeightChanged(object sender, EventArgs e)
            {
                try
                {
                    _Redraw();
                }
                catch (Exception exc)
                {
                    Xout.LogExc(exc);
                }
            }
            
            void _outliningManager_RegionsExpanded(object sender, RegionsExpandedEventArgs e)
            {
                try
                {
                    _Redraw();
                }
                catch (Exception exc)
                {
                    Xout.LogExc(exc);
                }
            }

            void _outliningManager_RegionsCollapsed(object sender, RegionsCollapsedEventArgs e)
            {
                try
                {
                    _Redraw();
                }
                catch (Exception exc)
                {
                    Xout.LogExc(exc);
                }
            }



            /// <summary>
            /// Markers are rebuilt from scratch: the UI is cleared, then each kind in turn is
            /// brought up to date and its spans are added. A kind whose preparation fails keeps its
            /// old collection and draws nothing this pass.
            /// </summary>
            void _Redraw()
            {
                if (_scrollMapUI == null)
                {
                    return;
                }
                if (!_InitVSB())
                {
                    return;
                }


                _scrollMapUI.Clear();

                if (_Redraw_PrepareNscc(_spanListExtFind1, ref _nsscExtFind1))
                {
                    _Redraw_AddItems(ScrollMapKind.ExtFind1, _nsscExtFind1);
                }
                if (_Redraw_PrepareNscc(_spanListExtFind2, ref _nsscExtFind2))
                {
                    _Redraw_AddItems(ScrollMapKind.ExtFind2, _nsscExtFind2);
                }
                if (_Redraw_PrepareNscc(_spanListFindRefs, ref _nsscFindRefs))
                {
                    _Redraw_AddItems(ScrollMapKind.FindRefs, _nsscFindRefs);
                }
                if (_Redraw_PrepareNscc(_spanListCodeAnalyzer, ref _nsscCodeAnalyzer))
                {
                    _Redraw_AddItems(ScrollMapKind.CodeAnalyzer, _nsscCodeAnalyzer);
                }
                if (_Redraw_PrepareNscc(_spanListSpellingChecker, ref _nsscSpellingChecker))
                {
                    _Redraw_AddItems(ScrollMapKind.SpellingChecker, _nsscSpellingChecker);
                }
                if (_Redraw_PrepareNscc(_spanListReviewStrings, ref _nsscReviewStrings))
                {
                    _Redraw_AddItems(ScrollMapKind.ReviewStrings, _nsscReviewStrings);
                }

            }
            
            /// <summary>
            /// Returns false when the list or collection is null or when translating or merging
            /// throws. In both throwing cases the ref argument is left as it was.
            /// </summary>
            bool _Redraw_PrepareNscc(List<ITrackingSpan> spanList, ref NormalizedSnapshotSpanCollection nssc)
            {
                ITextSnapshot snapshot;
                NormalizedSnapshotSpanCollection pendingSpans;
            
                // All pending spans and stored spans are brought to this one snapshot so the union
                // below compares positions in the same text version.
                snapshot = _textBuffer.CurrentSnapshot;
                if (spanList == null || nssc == null)
                {
                    return false;
                }
                pendingSpans = null;
                List<Span> ls = new List<Span>();
                foreach (ITrackingSpan span in spanList)
                {
                    ls.Add(span.GetSpan(snapshot));
                }
                // A failure here leaves pendingSpans null, so the pending list is kept for a later
                // redraw rather than cleared.
                try { pendingSpans = new NormalizedSnapshotSpanCollection(snapshot, ls); }
                catch { }

                // Spans from earlier redraws are carried forward through edits with EdgeExclusive
                // tracking, so text typed exactly at a span's edge does not widen it.
                try { nssc = new NormalizedSnapshotSpanCollection(nssc.Select(span=>span.TranslateTo(snapshot, SpanTrackingMode.EdgeExclusive))); }
                catch { return false; }

                if (pendingSpans != null)
                {
                    // The union sorts and combines overlapping spans. For example, stored [10,15)
                    // plus pending [12,20) become one span [10,20) and so one marker.
                    try { nssc = NormalizedSnapshotSpanCollection.Union(nssc, pendingSpans); }
                    catch { return false; }
                    // The list is emptied only after a successful union, so each pending span is
                    // merged exactly once.
                    spanList.Clear();
                }
                return true;
            }

            /// <summary>
            /// Gets each marker's vertical extent from the scroll bar's mapping of buffer positions
            /// to Y values. This mapping reflects collapsed regions, which is why outlining changes
            /// trigger a redraw.
            /// </summary>
            void _Redraw_AddItems(ScrollMapKind kind, NormalizedSnapshotSpanCollection nssc)
            {
                if (nssc != null)
                {
                    double y1, y2;

                    foreach (SnapshotSpan span in nssc)
                    {
                        // -1 marks a failed lookup; a span is drawn only when both its start and
                        // end mapped.
                        y1 = -1;
                        y2 = -1;
                        try { y1 = _vsb.GetYCoordinateOfBufferPosition(span.Start); }
                        catch { }
                        try { y2 = _vsb.GetYCoordinateOfBufferPosition(span.End); }
                        catch { }
                        if (y1 != -1 && y2 != -1)
                        {
                            // A fresh tracking span is handed to the UI so a later click can
                            // locate the text even after edits.
                            _scrollMapUI.AddItem(y1, y2, _textBuffer.CurrentSnapshot.CreateTrackingSpan(span.Span, SpanTrackingMode.EdgeExclusive), kind);
                        }
                    }
                }
            }


            /// <summary>
            /// Scrolls to the clicked marker's text. With no outlining manager the region lookup
            /// throws and the inner catch skips expansion.
            /// </summary>
            void _scrollMapUI_ScrollMapItemClick(object sender, ScrollMapUI.ScrollMapItemClickEventArgs e)
            {
                try
                {
                    ITrackingSpan trackingSpan;
                    SnapshotSpan spanToScrollTo;

                    trackingSpan = e.TrackingSpan;
                    spanToScrollTo = new SnapshotSpan(_textBuffer.CurrentSnapshot, trackingSpan.GetSpan(_textBuffer.CurrentSnapshot));

                    try
                    {
                        // Collapsed regions covering the target are expanded first; otherwise the
                        // target could stay hidden inside a collapsed block.
                        foreach (ICollapsed collapsed in _outliningManager.GetCollapsedRegions(spanToScrollTo))
                        {
                            _outliningManager.Expand(collapsed);
                        }
                    }
                    catch { }
                    // Focus is moved to the view before scrolling so the caret move below lands in
                    // a focused editor.
                    if (!_wpfTextViewHost.TextView.HasAggregateFocus)
                    {
                        _wpfTextViewHost.TextView.VisualElement.Focus();
                    }

                    // Only the first character of the target is centered, so long spans still
                    // scroll to their start.
                    SnapshotSpan span = new SnapshotSpan(spanToScrollTo.Start, 1);
                    _wpfTextViewHost.TextView.ViewScroller.EnsureSpanVisible(span, EnsureSpanVisibleOptions.AlwaysCenter);
                    _wpfTextViewHost.TextView.Caret.MoveTo(span.Start);
                }
                catch (Exception exc)
                {
                    Xout.LogExc(exc);
                }
            }
            
            
            /// <summary>
            /// All five stay null when the constructor returned early; _vsb is set only by
            /// _InitVSB.
            /// </summary>
            private ScrollMapUI _scrollMapUI = null;
            private IWpfTextViewHost _wpfTextViewHost = null;
            private ITextBuffer _textBuffer = null;
            private IOutliningManager _outliningManager = null;
            private IVerticalScrollBar _vsb = null;


            #region IWpfTextViewMargin Members

            System.Windows.FrameworkElement IWpfTextViewMargin.VisualElement
            {
                get
                {
                    // Null before a successful construction and after Dispose.
                    return _scrollMapUI;
                }
            }

            #endregion

            #region ITextViewMargin Members

            bool ITextViewMargin.Enabled
            {
                get { return true; }
            }

            ITextViewMargin ITextViewMargin.GetTextViewMargin(string marginName)
            {
                try
                {
                    if (marginName == "SyvoRixScrollMapMargin")
                    {
                        // This is keyed by the ScrollMap type, not the "ScrollMap72" key used by
                        // the provider, so the first lookup by name stores this instance under a
                        // second property.
                        return _wpfTextViewHost.TextView.Properties.GetOrCreateSingletonProperty<ScrollMap>(() => this);
                    }
                    return null;
                }
                catch (Exception exc)
                {
                    Xout.LogExc(exc);
                    return null;
                }
            }

            double ITextViewMargin.MarginSize
            {
                get
                {
                    // Only the normalized collections are counted, so spans still waiting in the
                    // pending lists do not yet give the margin any width.
                    if (_nsscExtFind1.Count + _nsscExtFind2.Count + _nsscFindRefs.Count + _nsscCodeAnalyzer.Count + _nsscSpellingChecker.Count + _nsscReviewStrings.Count > 0)
                    {
                        return 7;
                    }
                    return 0;
                }
            }

            #endregion

            #region IDisposable Members

            /// <summary>
            /// The view's and the outlining manager's events are unhooked and the UI reference is
            /// dropped.
            /// </summary>
            void IDisposable.Dispose()
            {
                _DisconnectEvents();
                _scrollMapUI = null;
            }

            #endregion


            /// <summary>
            /// Pending spans added since the last redraw, one list per kind. _Redraw_PrepareNscc
            /// drains each into the matching collection below.
            /// </summary>
            List<ITrackingSpan> _spanListExtFind1 = new List<ITrackingSpan>();
            List<ITrackingSpan> _spanListExtFind2 = new List<ITrackingSpan>();
            List<ITrackingSpan> _spanListFindRefs = new List<ITrackingSpan>();
            List<ITrackingSpan> _spanListCodeAnalyzer = new List<ITrackingSpan>();
            List<ITrackingSpan> _spanListSpellingChecker = new List<ITrackingSpan>();
            List<ITrackingSpan> _spanListReviewStrings = new List<ITrackingSpan>();

            /// <summary>
            /// Merged spans already on the map, one collection per kind. Each starts empty rather
            /// than null, since MarginSize and Clear read Count without null checks.
            /// </summary>
            NormalizedSnapshotSpanCollection _nsscExtFind1 = new NormalizedSnapshotSpanCollection();
            NormalizedSnapshotSpanCollection _nsscExtFind2 = new NormalizedSnapshotSpanCollection();
            NormalizedSnapshotSpanCollection _nsscFindRefs = new NormalizedSnapshotSpanCollection();
            NormalizedSnapshotSpanCollection _nsscCodeAnalyzer = new NormalizedSnapshotSpanCollection();
            NormalizedSnapshotSpanCollection _nsscSpellingChecker = new NormalizedSnapshotSpanCollection();
            NormalizedSnapshotSpanCollection _nsscReviewStrings = new NormalizedSnapshotSpanCollection();

            /// <summary>
            /// start and length are character positions in the buffer's current snapshot; a span
            /// outside it makes CreateTrackingSpan throw to the caller. A kind not listed in the
            /// switch stores nothing but still widens the margin and redraws.
            /// </summary>
            public void AddItem(int start, int length, ScrollMapKind kind)
            {
                ITrackingSpan trackingSpan;
                trackingSpan = _textBuffer.CurrentSnapshot.CreateTrackingSpan(new Span(start, length), SpanTrackingMode.EdgeExclusive);

                switch (kind)
                {
                    case ScrollMapKind.ExtFind1:
                        _spanListExtFind1.Add(trackingSpan);
                        break;
                    case ScrollMapKind.ExtFind2:
                        _spanListExtFind2.Add(trackingSpan);
                        break;
                    case ScrollMapKind.FindRefs:
                        _spanListFindRefs.Add(trackingSpan);
                        break;
                    case ScrollMapKind.CodeAnalyzer:
                        _spanListCodeAnalyzer.Add(trackingSpan);
                        break;
                    case ScrollMapKind.SpellingChecker:
                        _spanListSpellingChecker.Add(trackingSpan);
                        break;
                    case ScrollMapKind.ReviewStrings:
                        _spanListReviewStrings.Add(trackingSpan);
                        break;
                }

                // The width of 7 matches MarginSize, and both the UI and its host must change or
                // the markers stay hidden. After Dispose there is no UI to widen.
                if (_scrollMapUI != null)
                {
                    _scrollMapUI.Width = 7;
                    _scrollMapUI.host.Width = 7;
                }
                // The redraw moves the new span from its pending list into the drawn collection,
                // provided the scroll bar can be found.
                _Redraw();
            }
            /// <summary>
            /// Only the normalized collection for the kind is replaced. Its pending list is not
            /// touched, so any spans still waiting there are merged back by the redraw below.
            /// </summary>
            public void Clear(ScrollMapKind kind)
            {
                switch (kind)
                {
                    case ScrollMapKind.ExtFind1:
                        _nsscExtFind1 = new NormalizedSnapshotSpanCollection();
                        break;
                    case ScrollMapKind.ExtFind2:
                        _nsscExtFind2 = new NormalizedSnapshotSpanCollection();
                        break;
                    case ScrollMapKind.FindRefs:
                        _nsscFindRefs = new NormalizedSnapshotSpanCollection();
                        break;
                    case ScrollMapKind.CodeAnalyzer:
                        _nsscCodeAnalyzer = new NormalizedSnapshotSpanCollection();
                        break;
                    case ScrollMapKind.SpellingChecker:
                        _nsscSpellingChecker = new NormalizedSnapshotSpanCollection();
                        break;
                    case ScrollMapKind.ReviewStrings:
                        _nsscReviewStrings = new NormalizedSnapshotSpanCollection();
                        break;
                }


                // The margin collapses to zero width only when every kind is empty; clearing one
                // kind while others hold spans keeps it at 7.
                if (_nsscExtFind1.Count + _nsscExtFind2.Count + _nsscFindRefs.Count + _nsscCodeAnalyzer.Count + _nsscSpellingChecker.Count + _nsscReviewStrings.Count == 0 && _scrollMapUI != null)
                {
                    _scrollMapUI.Width = 0;
                    _scrollMapUI.host.Width = 0;
                }
                _Redraw();
            }
        }
    }
}
