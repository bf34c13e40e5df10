/*
 * Lays children out in one horizontal row and scrolls it for a ScrollViewer through IScrollInfo,
 * moving the content with an animated TranslateTransform rather than re-arranging it.
 * MeasureOverride sums the child widths into the extent and passes extent and viewport to
 * UpdateMembers, which notifies the scroll owner and raises PropertyChanged. Each scroll clears
 * the children's opacity masks, clamps the offset and starts an animation. When the animation
 * completes, and on load, resize or child changes, children cut by the scroll owner's edges get a
 * gradient mask that fades the cut side. Vertical, page and mouse wheel commands have empty
 * bodies.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Views {
	internal class FadeScrollPanel : Panel, IScrollInfo, INotifyPropertyChanged {
		private ScrollViewer scrollOwner;

		private Boolean canHorizontallyScroll;

		private Size extentSize;

		private Size viewportSize;

		private Vector offset;

		/// <summary>
		/// Shared by all instances; each mask brush reuses one of these collections and places it
		/// with its own start and end points.
		/// </summary>
		private static GradientStopCollection bothEdgesStops;

		private static GradientStopCollection leadingEdgeStops;

		private static GradientStopCollection trailingEdgeStops;

		/// <summary>
		/// Set as the RenderTransform; scrolling animates its X to minus HorizontalOffset, so
		/// arranged child positions never depend on the offset.
		/// </summary>
		private TranslateTransform translateTransform;

		public static readonly DependencyProperty ColumnCountProperty;

		public static readonly DependencyProperty AnimationDurationProperty;

		public static readonly DependencyProperty RowCountProperty;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Both-edges stops fade in from transparent, stay opaque in the middle and fade out; the
		/// leading stops only fade in and the trailing stops only fade out. Stop positions and
		/// property defaults come from ArrayTable.
		/// </summary>
		static FadeScrollPanel() {
			GradientStopCollection bothEdges = new GradientStopCollection();
			bothEdges.Add(new GradientStop(Colors.Transparent, 0.0));
			bothEdges.Add(new GradientStop(Colors.Black, ArrayTable.GetDouble(30)));
			bothEdges.Add(new GradientStop(Colors.Black, ArrayTable.GetDouble(31)));
			bothEdges.Add(new GradientStop(Colors.Transparent, 1.0));
			bothEdgesStops = bothEdges;

			GradientStopCollection leadingEdge = new GradientStopCollection();
			leadingEdge.Add(new GradientStop(Colors.Transparent, 0.0));
			leadingEdge.Add(new GradientStop(Colors.Black, ArrayTable.GetDouble(29)));
			leadingEdgeStops = leadingEdge;

			GradientStopCollection trailingEdge = new GradientStopCollection();
			trailingEdge.Add(new GradientStop(Colors.Black, ArrayTable.GetDouble(29)));
			trailingEdge.Add(new GradientStop(Colors.Transparent, 1.0));
			trailingEdgeStops = trailingEdge;

			ColumnCountProperty = DependencyProperty.Register(StringTable.Get(44713), typeof(Int32), typeof(FadeScrollPanel),
				new FrameworkPropertyMetadata(0, (FrameworkPropertyMetadataOptions)ArrayTable.GetInt(7)));

			AnimationDurationProperty = DependencyProperty.Register(StringTable.Get(44688), typeof(TimeSpan), typeof(FadeScrollPanel),
				new FrameworkPropertyMetadata(new TimeSpan(0, 0, 0, 0, ArrayTable.GetInt(10)), (FrameworkPropertyMetadataOptions)ArrayTable.GetInt(7)));

			RowCountProperty = DependencyProperty.Register(StringTable.Get(44734), typeof(Int32), typeof(FadeScrollPanel),
				new FrameworkPropertyMetadata(ArrayTable.GetInt(43), (FrameworkPropertyMetadataOptions)ArrayTable.GetInt(7)));
		}

		public FadeScrollPanel() {
			canHorizontallyScroll = true;
			extentSize = new Size(0, 0);
			viewportSize = new Size(0, 0);
			translateTransform = new TranslateTransform();

			this.SizeChanged += OnSizeChanged;

			this.RenderTransform = translateTransform;
		}

		/// <summary>
		/// Returns the new viewport start needed to show the child. With viewport 100–300: child
		/// 50–150 starts before, so it returns 50; child 250–350 ends after, so it returns 350 -
		/// 200 = 150; child 120–200 is inside, so it returns 100 unchanged. A child wider than the
		/// viewport is aligned by its end.
		/// </summary>
		private static Double ComputeScrollTarget(Double viewportStart, Double viewportEnd, Double childStart, Double childEnd) {
			Boolean startsBefore = childStart < viewportStart && childEnd < viewportEnd;

			Boolean endsAfter = childEnd > viewportEnd && childStart > viewportStart;

			Boolean widerThanViewport = childEnd - childStart > viewportEnd - viewportStart;

			if (!endsAfter && !startsBefore) {
				return viewportStart;
			}

			if (startsBefore && !widerThanViewport) {
				return childStart;
			}

			return childEnd - (viewportEnd - viewportStart);
		}

		/// <summary>
		/// Called from MeasureOverride; each change calls InvalidateScrollInfo so the ScrollViewer
		/// re-reads extent and viewport.
		/// </summary>
		private void UpdateMembers(Size extent, Size viewport) {
			if (extent != ExtentSize) {
				ExtentSize = extent;

				if (ScrollOwner != null) {
					ScrollOwner.InvalidateScrollInfo();
				}
			}

			if (viewport != ViewportSize) {
				ViewportSize = viewport;

				if (ScrollOwner != null) {
					ScrollOwner.InvalidateScrollInfo();
				}
			}

			// Pulls the offset back when the extent shrank: with extent 500, viewport 200 and
			// offset 400, 600 > 500, and SetHorizontalOffset(600) clamps to 300.
			if (HorizontalOffset + ViewportSize.Width + VerticalOffset > ExtentWidth) {
				SetHorizontalOffset(HorizontalOffset + ViewportSize.Width + VerticalOffset);
			}

			OnPropertyChanged(StringTable.Get(21065));
			OnPropertyChanged(StringTable.Get(21070));
			OnPropertyChanged(StringTable.Get(44221));
		}

		/// <summary>
		/// Sums the desired widths of the preceding children, the same way ArrangeOverride places
		/// them; a null or absent child yields the total width.
		/// </summary>
		private Double GetChildOffset(UIElement child) {
			Double position = 0;

			foreach (UIElement element in Children) {
				Double width = element.DesiredSize.Width;

				if (child != null && child == element) {
					return position;
				}

				position += width;
			}

			return position;
		}

		public Boolean IsChildVisible(UIElement child) {
			Rect visible = GetVisibleChildBounds(child);

			return visible != Rect.Empty;
		}

		/// <summary>
		/// Visible width over desired width when the left side is cut, else 1.0; a 200-wide child
		/// with 50 visible gives 0.25.
		/// </summary>
		public Double GetLeadingVisibilityRatio(UIElement child) {
			Double ratio = 1.0;

			Rect visible = GetVisibleChildBounds(child);

			// A visible X of 0 means the child starts at or before the left edge, so the cut falls
			// on the child's left side, inside the scroll owner's coordinates.
			if (visible != Rect.Empty && CanScrollBackward && visible.Width < child.DesiredSize.Width && visible.X == 0) {
				ratio = visible.Width / child.DesiredSize.Width;
			}

			return ratio;
		}

		public Double GetTrailingVisibilityRatio(UIElement child) {
			Double ratio = 1.0;

			Rect visible = GetVisibleChildBounds(child);

			// A visible part that ends at the viewport's right edge means a narrower child is cut
			// on the right.
			if (visible != Rect.Empty && CanScrollForward && visible.Width < child.DesiredSize.Width && visible.Right == GetViewportBounds().Right) {
				ratio = visible.Width / child.DesiredSize.Width;
			}

			return ratio;
		}

		/// <summary>
		/// The viewport is the scroll owner's own render area from its origin; without an owner it
		/// is Rect.Empty.
		/// </summary>
		private Rect GetViewportBounds() {
			if (ScrollOwner != null) {
				return new Rect(new Point(0, 0), ScrollOwner.RenderSize);
			}

			return Rect.Empty;
		}

		/// <summary>
		/// The transform to the scroll owner includes this panel's animated translation, so bounds
		/// follow the current scroll position.
		/// </summary>
		private Rect GetChildBounds(UIElement child) {
			GeneralTransform transform = child.TransformToAncestor(ScrollOwner);

			return transform.TransformBounds(new Rect(new Point(0, 0), child.RenderSize));
		}

		/// <summary>
		/// Rect.Intersect yields Rect.Empty when there is no overlap, which IsChildVisible tests
		/// for.
		/// </summary>
		private Rect GetVisibleChildBounds(UIElement child) {
			Rect viewport = GetViewportBounds();

			Rect bounds = GetChildBounds(child);

			return Rect.Intersect(viewport, bounds);
		}

		private void UpdateOpacityMasks() {
			foreach (UIElement child in InternalChildren) {
				UpdateOpacityMask(child);
			}
		}

		private void ClearOpacityMask(UIElement child) {
			child.OpacityMask = null;
		}

		private void ClearOpacityMasks() {
			foreach (UIElement child in InternalChildren) {
				ClearOpacityMask(child);
			}
		}

		/// <summary>
		/// Gradient points are relative to the child. A leading ratio of 0.25 runs the fade from
		/// 0.75 to 1, exactly the visible right part; a trailing ratio runs it from 0 to the ratio;
		/// when both are cut the fade spans the whole width.
		/// </summary>
		private void UpdateOpacityMask(UIElement child) {
			if (child == null) {
				return;
			}

			Rect viewport = GetViewportBounds();

			if (viewport == Rect.Empty) {
				return;
			}

			Rect bounds = GetChildBounds(child);

			if (viewport.Contains(bounds)) {
				child.OpacityMask = null;
				return;
			}

			Double leading = GetLeadingVisibilityRatio(child);
			Double trailing = 1.0;

			Boolean bothCut = false;
			// The trailing side is tested here only when the leading side is cut; otherwise it is
			// tested in the last branch.
			if (leading < 1.0) {
				trailing = GetTrailingVisibilityRatio(child);
				bothCut = trailing < 1.0;
			}

			if (bothCut) {
				child.OpacityMask = new LinearGradientBrush(bothEdgesStops, new Point(0, 0), new Point(1, 0));
			} else if (leading < 1.0) {
				child.OpacityMask = new LinearGradientBrush(leadingEdgeStops, new Point(1.0 - leading, 0), new Point(1, 0));
			} else {
				trailing = GetTrailingVisibilityRatio(child);

				if (trailing < 1.0) {
					child.OpacityMask = new LinearGradientBrush(trailingEdgeStops, new Point(0, 0), new Point(trailing, 0));
				} else {
					child.OpacityMask = null;
				}
			}
		}

		/// <summary>
		/// Each child is measured with the full available size; the summed width becomes the extent
		/// and the available size the viewport.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize) {
			Size desired = new Size(0, availableSize.Height);

			foreach (UIElement child in Children) {
				child.Measure(availableSize);

				desired.Width += child.DesiredSize.Width;
			}

			UpdateMembers(desired, availableSize);

			// With a finite width the panel claims exactly the viewport and the rest is reached by
			// scrolling; with infinite width it asks for the sum.
			desired.Width = Double.IsInfinity(availableSize.Width) ? desired.Width : availableSize.Width;

			return desired;
		}

		/// <summary>
		/// Children are placed left to right at their desired sizes; finalSize only serves as the
		/// return value.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize) {
			if (Children == null || Children.Count < 1) {
				return finalSize;
			}

			Double width = 0;
			Double left = 0;

			foreach (UIElement child in Children) {
				width = child.DesiredSize.Width;

				child.Arrange(new Rect(left, 0, width, child.DesiredSize.Height));

				left += width;
			}

			return finalSize;
		}

		/// <summary>
		/// Added or removed children change which ones are cut, so masks are rebuilt.
		/// </summary>
		protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved) {
			base.OnVisualChildrenChanged(visualAdded, visualRemoved);

			UpdateOpacityMasks();
		}

		protected override void OnChildDesiredSizeChanged(UIElement child) {
			base.OnChildDesiredSizeChanged(child);

			UpdateOpacityMasks();
		}

		public Boolean CanHorizontallyScroll {
			get {
				return canHorizontallyScroll;
			}
			set {
				canHorizontallyScroll = value;
			}
		}

		/// <summary>
		/// Always false; the setter ignores its value.
		/// </summary>
		public Boolean CanVerticallyScroll {
			get {
				return false;
			}
			set {
			}
		}

		public Double ExtentHeight {
			get {
				return ExtentSize.Height;
			}
		}

		public Double ExtentWidth {
			get {
				return ExtentSize.Width;
			}
		}

		public Double HorizontalOffset {
			get {
				return offset.X;
			}
			private set {
				offset.X = value;
			}
		}

		public void LineDown() {
		}

		/// <summary>
		/// Line scrolling moves by a whole viewport width.
		/// </summary>
		public void LineLeft() {
			SetHorizontalOffset(HorizontalOffset - ViewportWidth);
		}

		public void LineRight() {
			SetHorizontalOffset(HorizontalOffset + ViewportWidth);
		}

		public void LineUp() {
		}

		/// <summary>
		/// Only direct children are matched. A deeper descendant passes the ancestor check but is
		/// not found in the loop, so the rectangle comes back unchanged without scrolling. The
		/// first child scrolls to 0, the last to the end, any other through ComputeScrollTarget.
		/// </summary>
		public Rect MakeVisible(Visual visual, Rect rectangle) {
			UIElement target = null;

			Int32 index = 0;

			if (rectangle.IsEmpty || visual == null || visual == this || IsAncestorOf(visual) == false) {
				return Rect.Empty;
			}

			Double position = 0;

			for (; index < Children.Count; index++) {
				if (Children[index] == visual) {
					position = GetChildOffset(Children[index]);

					target = Children[index];

					break;
				}
			}

			if (target != null) {
				if (target == Children[0]) {
					position = 0;
				} else if (target == Children[Children.Count - 1]) {
					position = ExtentWidth - ViewportSize.Width;
				} else {
					position = ComputeScrollTarget(HorizontalOffset, HorizontalOffset + ViewportSize.Width, position, position + target.DesiredSize.Width);
				}

				SetHorizontalOffset(position);

				// The returned rectangle is in extent coordinates at the new offset.
				rectangle = new Rect(HorizontalOffset, 0, target.DesiredSize.Width, ViewportSize.Height);
			}

			return rectangle;
		}

		public void MouseWheelDown() {
		}

		public void MouseWheelLeft() {
		}

		public void MouseWheelRight() {
		}

		public void MouseWheelUp() {
		}

		public void PageDown() {
		}

		public void PageLeft() {
		}

		public void PageRight() {
		}

		public void PageUp() {
		}

		/// <summary>
		/// Each assigned owner gets a Loaded handler that builds the masks; any exception while
		/// setting is swallowed.
		/// </summary>
		public ScrollViewer ScrollOwner {
			get {
				return scrollOwner;
			}
			set {
				try {
					scrollOwner = value;

					if (scrollOwner != null) {
						scrollOwner.Loaded += OnScrollOwnerLoaded;
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// Masks are cleared first because they were computed for the old position;
		/// OnScrollAnimationCompleted rebuilds them.
		/// </summary>
		public void SetHorizontalOffset(Double value) {
			ClearOpacityMasks();

			// With extent 900 and viewport 300, a value of 800 becomes 600 and -50 becomes 0; when
			// the extent is narrower than the viewport the outer Max keeps it at 0.
			HorizontalOffset = Math.Max(0, Math.Min(ExtentWidth - ViewportSize.Width, Math.Max(0, value)));

			if (ScrollOwner != null) {
				ScrollOwner.InvalidateScrollInfo();
			}

			// The animation starts from the transform's current X, so a scroll started
			// mid-animation continues from where the content is; Compose hands off to the running
			// animation.
			DoubleAnimation animation = new DoubleAnimation(translateTransform.X, -HorizontalOffset, new Duration(AnimationDuration), FillBehavior.HoldEnd);

			animation.AccelerationRatio = ArrayTable.GetDouble(29);
			animation.DecelerationRatio = ArrayTable.GetDouble(29);

			animation.Completed += OnScrollAnimationCompleted;

			translateTransform.BeginAnimation(TranslateTransform.XProperty, animation, HandoffBehavior.Compose);

			InvalidateArrange();
		}

		public void SetVerticalOffset(Double value) {
		}

		public Double VerticalOffset {
			get {
				return 0;
			}
		}

		public Double ViewportHeight {
			get {
				return ViewportSize.Height;
			}
		}

		public Double ViewportWidth {
			get {
				return ViewportSize.Width;
			}
		}

		public Size ExtentSize {
			get {
				return extentSize;
			}
			private set {
				extentSize = value;
			}
		}

		public Size ViewportSize {
			get {
				return viewportSize;
			}
			private set {
				viewportSize = value;
			}
		}

		public Boolean IsAtHorizontalStart {
			get {
				return HorizontalOffset == 0;
			}
		}

		/// <summary>
		/// Exact equality, so the end is reached only when the clamped offset equals extent minus
		/// viewport.
		/// </summary>
		public Boolean IsAtHorizontalEnd {
			get {
				return HorizontalOffset + ViewportSize.Width == ExtentWidth;
			}
		}

		/// <summary>
		/// True whenever the content is wider than the viewport, whatever the current offset.
		/// </summary>
		public Boolean HasTrailingOverflow {
			get {
				return ExtentWidth > ViewportSize.Width;
			}
		}

		public Boolean CanScrollBackward {
			get {
				return HasTrailingOverflow && !IsAtHorizontalStart;
			}
		}

		public Boolean CanScrollForward {
			get {
				return HasTrailingOverflow && !IsAtHorizontalEnd;
			}
		}

		public Int32 ColumnCount {
			get {
				return (Int32)GetValue(ColumnCountProperty);
			}
			set {
				SetValue(ColumnCountProperty, value);
			}
		}

		public TimeSpan AnimationDuration {
			get {
				return (TimeSpan)GetValue(AnimationDurationProperty);
			}
			set {
				SetValue(AnimationDurationProperty, value);
			}
		}

		public Int32 RowCount {
			get {
				return (Int32)GetValue(RowCountProperty);
			}
			set {
				SetValue(RowCountProperty, value);
			}
		}

		private void OnPropertyChanged(String propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void OnScrollOwnerLoaded(object sender, RoutedEventArgs e) {
			UpdateOpacityMasks();
		}

		/// <summary>
		/// Masks are rebuilt from the final position, and each child is redrawn.
		/// </summary>
		private void OnScrollAnimationCompleted(object sender, EventArgs e) {
			UpdateOpacityMasks();

			foreach (UIElement child in Children) {
				child.InvalidateVisual();
			}
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e) {
			UpdateOpacityMasks();
		}
	}
}
