/*
 * Draws one character as seven polygon bars on a named canvas, filling each with an on or off
 * color according to the DisplayCharacter property. The constructor builds the seven Polygon
 * children once. After that, only their points, positions and brushes change. Resizes go through
 * HandleSizeChanged to UpdateSegmentGeometry, which snaps the size to a grid and rescales every
 * bar. Color and character changes go through UpdateSegmentColors, which first refreshes the
 * shared _segmentFlags from the character table. Bars 0 to 2 are top, middle and bottom; 3 and 5
 * are upper and lower left; 4 and 6 are upper and lower right.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace System.Windows.ExtControls
{
    /// <summary>
    /// Interaction logic for SimpleSevenSegment.xaml
    /// </summary>
    public partial class SimpleSevenSegment : UserControl
    {
        public const String CLASS_NAME = "SimpleSevenSegment";

        #region MINIMUM...
        /// <summary>
        /// Horizontal space reserved around the character. Half of it, 5 with integer division of
        /// 10, becomes the left offset of every bar. These three fields are static and writable, so
        /// a change reaches every instance at its next geometry update.
        /// </summary>
        public static Int32 MINIMUM_PADDING_X = 10;
        /// <summary>
        /// Vertical space reserved around the character. Half of it, 2, is the top offset of the
        /// top bar and the upper vertical bars.
        /// </summary>
        public static Int32 MINIMUM_PADDING_Y = 4;
        /// <summary>
        /// Grid step for the character size. Width is snapped down to a multiple of this step and
        /// height to a multiple of twice it, so the half height used for the middle bar is always a
        /// whole multiple of the step.
        /// </summary>
        public static Int32 MINIMUM_SEGMENT_SIZE = 10;
        #endregion
        
        /// <summary>
        /// On or off state of the seven bars, using the same indices as the polygons. A default
        /// instance has every bar off.
        /// </summary>
        private struct SegmentFlags
        {
            public Boolean Segment0;
            public Boolean Segment1;
            public Boolean Segment2;
            public Boolean Segment3;
            public Boolean Segment4;
            public Boolean Segment5;
            public Boolean Segment6;

            /// <summary>
            /// Overwrites all seven flags in one call, so nothing from the previously shown
            /// character carries over.
            /// </summary>
            public void Set(Boolean segment0, Boolean segment1, Boolean segment2, Boolean segment3, Boolean segment4, Boolean segment5, Boolean segment6)
            {
                this.Segment0 = segment0;
                this.Segment1 = segment1;
                this.Segment2 = segment2;
                this.Segment3 = segment3;
                this.Segment4 = segment4;
                this.Segment5 = segment5;
                this.Segment6 = segment6;
            }
        }

        /// <summary>
        /// Outline color shared by every bar. Any change runs ColorInfoChanged, which rebuilds all
        /// stroke and fill brushes. The default is parsed from a hex string once, when the type is
        /// initialized.
        /// </summary>
        public static readonly DependencyProperty SegmentStrokeProperty = DependencyProperty.Register
            (
            "SegmentStroke",
            typeof(System.Windows.Media.Color),
            typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#AAAAAA"),
            FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(SimpleSevenSegment.ColorInfoChanged)));

        /// <summary>
        /// This wrapper only reads and writes the stored value. Bindings and styles set the
        /// dependency property directly, so they reach the callback without passing through this
        /// setter.
        /// </summary>
        [
        System.ComponentModel.Description("The segment's outline stroke bush."),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.Bindable(true),
        System.ComponentModel.Category("Appearence")
        ]
        public System.Windows.Media.Color SegmentStroke
        {
            get { return (System.Windows.Media.Color)this.GetValue(SegmentStrokeProperty); }
            set { this.SetValue(SegmentStrokeProperty, value); }
        }

        /// <summary>
        /// Fill for bars whose flag is on. It uses the same callback as the stroke, so any change
        /// repaints all seven brushes.
        /// </summary>
        public static readonly DependencyProperty SegmentFillOnProperty = DependencyProperty.Register
            (
            "SegmentFillOn",
            typeof(System.Windows.Media.Color),
            typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#000000"),
            FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(SimpleSevenSegment.ColorInfoChanged)));

        [
        System.ComponentModel.Description("The segment's fill bush for on segments."),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.Bindable(true),
        System.ComponentModel.Category("Appearence")
        ]
        public System.Windows.Media.Color SegmentFillOn
        {
            get { return (System.Windows.Media.Color)this.GetValue(SegmentFillOnProperty); }
            set { this.SetValue(SegmentFillOnProperty, value); }
        }

        /// <summary>
        /// Fill for bars whose flag is off. While the default space character is shown, every bar
        /// uses this fill.
        /// </summary>
        public static readonly DependencyProperty SegmentFillOffProperty = DependencyProperty.Register
            (
            "SegmentFillOff",
            typeof(System.Windows.Media.Color),
            typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#CCCCCC"),
            FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(SimpleSevenSegment.ColorInfoChanged)));

        [
        System.ComponentModel.Description("The segment's fill bush for off segments."),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.Bindable(true),
        System.ComponentModel.Category("Appearence")
        ]
        public System.Windows.Media.Color SegmentFillOff
        {
            get { return (System.Windows.Media.Color)this.GetValue(SegmentFillOffProperty); }
            set { this.SetValue(SegmentFillOffProperty, value); }
        }

        /// <summary>
        /// Character to draw; its default space switches every bar off. A change runs
        /// CharacterChanged, which re-derives the flags and repaints. The geometry does not depend
        /// on this value.
        /// </summary>
        public static readonly DependencyProperty DisplayCharacterProperty = DependencyProperty.Register
            (
            "DisplayCharacter",
            typeof(char),
            typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata(' ',
            FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(SimpleSevenSegment.CharacterChanged)));

        [
        System.ComponentModel.Description("The character to display."),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.Bindable(true),
        System.ComponentModel.Category("Appearence")
        ]
        public char DisplayCharacter
        {
            get { return (char)this.GetValue(DisplayCharacterProperty); }
            set { this.SetValue(DisplayCharacterProperty, value); }
        }

        /// <summary>
        /// The seven bar polygons, created once in CreateSegments and never replaced. The null
        /// checks elsewhere test these fields.
        /// </summary>
        private Polygon _segment0 = null;
        private Polygon _segment1 = null;
        private Polygon _segment2 = null;
        private Polygon _segment3 = null;
        private Polygon _segment4 = null;
        private Polygon _segment5 = null;
        private Polygon _segment6 = null;
        /// <summary>
        /// Flags for the current character, refreshed by UpdateSegmentCharacter just before the
        /// brushes are applied.
        /// </summary>
        private SegmentFlags _segmentFlags;
        /// <summary>
        /// Last snapped character width and height in pixels, both starting at 0.
        /// UpdateSegmentGeometry compares new values against these and skips the point rewrite when
        /// neither has changed.
        /// </summary>
        private Int32 _segmentCharacterWidth = 0;
        private Int32 _segmentCharacterHeight = 0;

        public SimpleSevenSegment()
        {
            // Must run before CreateSegments, because it assigns the named canvas that the bars
            // are added to.
            this.InitializeComponent();

            // From here on, every resize goes through UpdateSegmentGeometry.
            this.SizeChanged += new SizeChangedEventHandler(this.HandleSizeChanged);

            // Builds seven polygons with seven points each. UpdateSegmentGeometry later overwrites
            // points 0 to 6 by index, so this call must come first.
            this.CreateSegments();
            // Before the first layout pass, ActualWidth and ActualHeight are 0, so this call
            // returns early. The small shapes from CreateSegments stay until SizeChanged fires
            // with a real size.
            this.UpdateSegmentGeometry();
            // Property-changed callbacks do not fire for default values, so this explicit call is
            // what gives the bars their initial stroke and fill brushes.
            this.UpdateSegmentColors();
            this.UpdateSegmentGeometry();
        }

        /// <summary>
        /// Bars 0 to 2 all start as the same small horizontal hexagon, and bars 3 to 6 as the same
        /// vertical one. In each outline the first and last points coincide to close it. These
        /// fixed coordinates remain until UpdateSegmentGeometry sees a positive size and rewrites
        /// all seven points by index. The number of points added here must therefore stay at seven.
        /// </summary>
        private void CreateSegments()
        {
            // 
            // Segment 0
            // 
            this._segment0 = new Polygon();
            if (this._segment0 != null)
            {
                // Starts from the polygon's current points and clears them. The seven Add calls
                // set the count that the later index writes rely on.
                System.Windows.Media.PointCollection pCollection = this._segment0.Points;
                pCollection.Clear();
                pCollection.Add(new Point(1, 1));
                pCollection.Add(new Point(2, 0));
                pCollection.Add(new Point(8, 0));
                pCollection.Add(new Point(9, 1));
                pCollection.Add(new Point(8, 2));
                pCollection.Add(new Point(2, 2));
                pCollection.Add(new Point(1, 1));
                this._segment0.Points = pCollection;
                ((System.Windows.Markup.IAddChild)this.canvasSimpleSevenSegment).AddChild(this._segment0);
                this._segment0.Name = "segment0";
                // Only the outline width is fixed here; the brushes come from UpdateSegmentColors.
                this._segment0.StrokeThickness = 1.0;
            }

            // 
            // Segment 1
            // 
            this._segment1 = new Polygon();
            if (this._segment1 != null)
            {
                System.Windows.Media.PointCollection pCollection = this._segment1.Points;
                pCollection.Clear();
                pCollection.Add(new Point(1, 1));
                pCollection.Add(new Point(2, 0));
                pCollection.Add(new Point(8, 0));
                pCollection.Add(new Point(9, 1));
                pCollection.Add(new Point(8, 2));
                pCollection.Add(new Point(2, 2));
                pCollection.Add(new Point(1, 1));
                this._segment1.Points = pCollection;
                ((System.Windows.Markup.IAddChild)this.canvasSimpleSevenSegment).AddChild(this._segment1);
                this._segment1.Name = "segment1";
                this._segment1.StrokeThickness = 1.0;
            }

            // 
            // Segment 2
            // 
            this._segment2 = new Polygon();
            if (this._segment2 != null)
            {
                System.Windows.Media.PointCollection pCollection = this._segment2.Points;
                pCollection.Clear();
                pCollection.Add(new Point(1, 1));
                pCollection.Add(new Point(2, 0));
                pCollection.Add(new Point(8, 0));
                pCollection.Add(new Point(9, 1));
                pCollection.Add(new Point(8, 2));
                pCollection.Add(new Point(2, 2));
                pCollection.Add(new Point(1, 1));
                this._segment2.Points = pCollection;
                ((System.Windows.Markup.IAddChild)this.canvasSimpleSevenSegment).AddChild(this._segment2);
                this._segment2.Name = "segment2";
                this._segment2.StrokeThickness = 1.0;
            }

            // 
            // Segment 3
            // 
            this._segment3 = new Polygon();
            if (this._segment3 != null)
            {
                // Vertical bars use the horizontal outline's points with x and y swapped, traced
                // in the opposite direction: two units wide, pointed at top and bottom.
                System.Windows.Media.PointCollection pCollection = this._segment3.Points;
                pCollection.Clear();
                pCollection.Add(new Point(1, 1));
                pCollection.Add(new Point(2, 2));
                pCollection.Add(new Point(2, 8));
                pCollection.Add(new Point(1, 9));
                pCollection.Add(new Point(0, 8));
                pCollection.Add(new Point(0, 2));
                pCollection.Add(new Point(1, 1));
                this._segment3.Points = pCollection;
                ((System.Windows.Markup.IAddChild)this.canvasSimpleSevenSegment).AddChild(this._segment3);
                this._segment3.Name = "segment3";
                this._segment3.StrokeThickness = 1.0;
            }

            // 
            // Segment 4
            // 
            this._segment4 = new Polygon();
            if (this._segment4 != null)
            {
                System.Windows.Media.PointCollection pCollection = this._segment4.Points;
                pCollection.Clear();
                pCollection.Add(new Point(1, 1));
                pCollection.Add(new Point(2, 2));
                pCollection.Add(new Point(2, 8));
                pCollection.Add(new Point(1, 9));
                pCollection.Add(new Point(0, 8));
                pCollection.Add(new Point(0, 2));
                pCollection.Add(new Point(1, 1));
                this._segment4.Points = pCollection;
                ((System.Windows.Markup.IAddChild)this.canvasSimpleSevenSegment).AddChild(this._segment4);
                this._segment4.Name = "segment4";
                this._segment4.StrokeThickness = 1.0;
            }

            // 
            // Segment 5
            // 
            this._segment5 = new Polygon();
            if (this._segment5 != null)
            {
                System.Windows.Media.PointCollection pCollection = this._segment5.Points;
                pCollection.Clear();
                pCollection.Add(new Point(1, 1));
                pCollection.Add(new Point(2, 2));
                pCollection.Add(new Point(2, 8));
                pCollection.Add(new Point(1, 9));
                pCollection.Add(new Point(0, 8));
                pCollection.Add(new Point(0, 2));
                pCollection.Add(new Point(1, 1));
                this._segment5.Points = pCollection;
                ((System.Windows.Markup.IAddChild)this.canvasSimpleSevenSegment).AddChild(this._segment5);
                this._segment5.Name = "segment5";
                this._segment5.StrokeThickness = 1.0;
            }

            // 
            // Segment 6
            // 
            this._segment6 = new Polygon();
            if (this._segment6 != null)
            {
                System.Windows.Media.PointCollection pCollection = this._segment6.Points;
                pCollection.Clear();
                pCollection.Add(new Point(1, 1));
                pCollection.Add(new Point(2, 2));
                pCollection.Add(new Point(2, 8));
                pCollection.Add(new Point(1, 9));
                pCollection.Add(new Point(0, 8));
                pCollection.Add(new Point(0, 2));
                pCollection.Add(new Point(1, 1));
                this._segment6.Points = pCollection;
                ((System.Windows.Markup.IAddChild)this.canvasSimpleSevenSegment).AddChild(this._segment6);
                this._segment6.Name = "segment6";
                this._segment6.StrokeThickness = 1.0;
            }
        }

        /// <summary>
        /// Shared by all three color properties. It neither reads e nor tells which color changed,
        /// so it repaints stroke and fill on all seven bars. The as test ignores any other object
        /// type.
        /// </summary>
        private static void ColorInfoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj as SimpleSevenSegment != null)
                ((SimpleSevenSegment)obj).UpdateSegmentColors();
        }

        /// <summary>
        /// A new character changes only fills, so this reuses the color refresh, which re-derives
        /// the flags first. Geometry is left untouched.
        /// </summary>
        private static void CharacterChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj as SimpleSevenSegment != null)
                ((SimpleSevenSegment)obj).UpdateSegmentColors();
        }

        
        // Private methods
        // 

        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A resize affects only geometry; brushes and flags stay as they are.
            this.UpdateSegmentGeometry();
        }

        /// <summary>
        /// Snaps the available size to the grid, derives a thickness unit from it, and rewrites
        /// every polygon's points and canvas position. Worked example with the default constants
        /// and an actual size of 105 by 204. Width: (105 - 10) / 10 = 9.5, truncated to 9, so the
        /// character is 90 wide. Height: (204 - 4) / 10 / 2 = 10, so it is 200 tall. The unit is
        /// min(90 / 10, 200 / 10 / 2) = min(9, 10) = 9.
        /// </summary>
        private void UpdateSegmentGeometry()
        {
            // Saved so the rewrite below can be skipped when the snapped size is unchanged. A
            // resize that stays within the same grid step therefore does nothing.
            Int32 savedWidth = _segmentCharacterWidth;
            Int32 savedHeight = _segmentCharacterHeight;

            // A zero or NaN size occurs before layout. Returning here also leaves the stored size
            // untouched, so the next real size is compared against the last one actually applied.
            if (this.ActualWidth <= 0 || this.ActualHeight <= 0 || double.IsNaN(this.ActualWidth) || double.IsNaN(this.ActualHeight))
                return;

            // Calc widest character width
            Int32 tempSegmentSize = (Int32)((this.ActualWidth - MINIMUM_PADDING_X) / MINIMUM_SEGMENT_SIZE);
            // The cast truncates toward zero, so any width under 20 gives 0. Widths below the
            // padding also give 0, because their negative quotient is above -1 and truncates to 0.
            _segmentCharacterWidth = tempSegmentSize * MINIMUM_SEGMENT_SIZE;

            // Calc tallest character height
            tempSegmentSize = (Int32)((this.ActualHeight - MINIMUM_PADDING_Y) / MINIMUM_SEGMENT_SIZE / 2);
            // Height is snapped to multiples of 20, so half of it is a multiple of 10. Any height
            // under 24 gives 0.
            _segmentCharacterHeight = tempSegmentSize * MINIMUM_SEGMENT_SIZE * 2;

            // Use the lessor of the two to keep proper aspect ratios
            tempSegmentSize = Math.Min(_segmentCharacterWidth / MINIMUM_SEGMENT_SIZE, _segmentCharacterHeight / MINIMUM_SEGMENT_SIZE / 2);

            // tempSegmentSize now holds the thickness unit. Each bar is 2 units thick, and the
            // unit is bounded by both the width steps and the half-height steps, so the bars fit
            // both ways. Points are rewritten only when the snapped width or height differs from
            // the saved values.
            if (savedWidth != _segmentCharacterWidth || savedHeight != _segmentCharacterHeight)
            {
                // Setup the point list for each of the polygons

                // 
                // Segment 0
                // 
                if (this._segment0 != null)
                {
                    System.Windows.Media.PointCollection pCollection = this._segment0.Points;
                    // Top bar in the 90 by 200 example with unit 9. The points are (10,9), (19,0),
                    // (71,0), (80,9), (71,18), (19,18) and back to (10,9): a hexagon 18 high with
                    // tips at x 10 and x 80. The 1-pixel insets at each end leave a gap where it
                    // meets the vertical bars.
                    pCollection[0] = new Point(tempSegmentSize + 1, tempSegmentSize);
                    pCollection[1] = new Point((tempSegmentSize * 2) + 1, 0);
                    pCollection[2] = new Point(-1 + _segmentCharacterWidth - (tempSegmentSize * 2), 0);
                    pCollection[3] = new Point(-1 + _segmentCharacterWidth - tempSegmentSize, tempSegmentSize);
                    pCollection[4] = new Point(-1 + _segmentCharacterWidth - (tempSegmentSize * 2), (tempSegmentSize * 2));
                    pCollection[5] = new Point((tempSegmentSize * 2) + 1, (tempSegmentSize * 2));
                    pCollection[6] = new Point(tempSegmentSize + 1, tempSegmentSize);
                    this._segment0.Points = pCollection;

                    // Every left-column bar sits 5 pixels from the left, and the top row sits 2
                    // pixels from the top, which is half of each padding. These are Canvas
                    // attached properties.
                    Canvas.SetLeft(this._segment0, MINIMUM_PADDING_X / 2);
                    Canvas.SetTop(this._segment0, MINIMUM_PADDING_Y / 2);
                }

                // 
                // Segment 1
                // 
                if (this._segment1 != null)
                {
                    System.Windows.Media.PointCollection pCollection = this._segment1.Points;
                    // Same outline as the top bar; only its canvas position differs.
                    pCollection[0] = new Point(tempSegmentSize + 1, tempSegmentSize);
                    pCollection[1] = new Point((tempSegmentSize * 2) + 1, 0);
                    pCollection[2] = new Point(-1 + _segmentCharacterWidth - (tempSegmentSize * 2), 0);
                    pCollection[3] = new Point(-1 + _segmentCharacterWidth - tempSegmentSize, tempSegmentSize);
                    pCollection[4] = new Point(-1 + _segmentCharacterWidth - (tempSegmentSize * 2), (tempSegmentSize * 2));
                    pCollection[5] = new Point((tempSegmentSize * 2) + 1, (tempSegmentSize * 2));
                    pCollection[6] = new Point(tempSegmentSize + 1, tempSegmentSize);
                    this._segment1.Points = pCollection;

                    Canvas.SetLeft(this._segment1, MINIMUM_PADDING_X / 2);
                    // The middle bar is centered on the half height. In the example its top is 2 +
                    // 100 - 9 = 93, so its 18-pixel body spans 93 to 111 around 102.
                    Canvas.SetTop(this._segment1, MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight / 2 - tempSegmentSize);
                }

                // 
                // Segment 2
                // 
                if (this._segment2 != null)
                {
                    System.Windows.Media.PointCollection pCollection = this._segment2.Points;
                    // Same outline again, placed at the bottom.
                    pCollection[0] = new Point(tempSegmentSize + 1, tempSegmentSize);
                    pCollection[1] = new Point((tempSegmentSize * 2) + 1, 0);
                    pCollection[2] = new Point(-1 + _segmentCharacterWidth - (tempSegmentSize * 2), 0);
                    pCollection[3] = new Point(-1 + _segmentCharacterWidth - tempSegmentSize, tempSegmentSize);
                    pCollection[4] = new Point(-1 + _segmentCharacterWidth - (tempSegmentSize * 2), (tempSegmentSize * 2));
                    pCollection[5] = new Point((tempSegmentSize * 2) + 1, (tempSegmentSize * 2));
                    pCollection[6] = new Point(tempSegmentSize + 1, tempSegmentSize);
                    this._segment2.Points = pCollection;

                    Canvas.SetLeft(this._segment2, MINIMUM_PADDING_X / 2);
                    // The bottom bar ends at the character's bottom edge: 2 + 200 - 18 = 184 in
                    // the example.
                    Canvas.SetTop(this._segment2, MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight - tempSegmentSize * 2);
                }

                // 
                // Segment 3
                // 
                if (this._segment3 != null)
                {
                    System.Windows.Media.PointCollection pCollection = this._segment3.Points;
                    // Upper left bar, with unit 9 and half height 100 from the example. The points
                    // are (9,10), (18,19), (18,90), (9,99), (0,90), (0,19), closing at (9,10). It
                    // is 18 wide and spans y 10 to 99, just inside the upper half, so it does not
                    // touch the lower left bar.
                    pCollection[0] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    pCollection[1] = new Point((tempSegmentSize * 2), tempSegmentSize * 2 + 1);
                    pCollection[2] = new Point((tempSegmentSize * 2), _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[3] = new Point(tempSegmentSize, _segmentCharacterHeight / 2 - 1);
                    pCollection[4] = new Point(0, _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[5] = new Point(0, tempSegmentSize * 2 + 1);
                    pCollection[6] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    this._segment3.Points = pCollection;

                    // Shares the top bar's origin. Its upper tip at y unit + 1 sits one pixel
                    // diagonally off the top bar's left tip.
                    Canvas.SetLeft(this._segment3, MINIMUM_PADDING_X / 2);
                    Canvas.SetTop(this._segment3, MINIMUM_PADDING_Y / 2);
                }

                // 
                // Segment 4
                // 
                if (this._segment4 != null)
                {
                    System.Windows.Media.PointCollection pCollection = this._segment4.Points;
                    // Same outline as the upper left bar; only its position differs.
                    pCollection[0] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    pCollection[1] = new Point((tempSegmentSize * 2), tempSegmentSize * 2 + 1);
                    pCollection[2] = new Point((tempSegmentSize * 2), _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[3] = new Point(tempSegmentSize, _segmentCharacterHeight / 2 - 1);
                    pCollection[4] = new Point(0, _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[5] = new Point(0, tempSegmentSize * 2 + 1);
                    pCollection[6] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    this._segment4.Points = pCollection;

                    // Right-column bars are shifted so their 2-unit width ends at the character's
                    // right edge: 5 + 90 - 18 = 77 in the example.
                    Canvas.SetLeft(this._segment4, MINIMUM_PADDING_X / 2 + _segmentCharacterWidth - tempSegmentSize * 2);
                    Canvas.SetTop(this._segment4, MINIMUM_PADDING_Y / 2);
                }

                // 
                // Segment 5
                // 
                if (this._segment5 != null)
                {
                    System.Windows.Media.PointCollection pCollection = this._segment5.Points;
                    // Same vertical outline again.
                    pCollection[0] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    pCollection[1] = new Point((tempSegmentSize * 2), tempSegmentSize * 2 + 1);
                    pCollection[2] = new Point((tempSegmentSize * 2), _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[3] = new Point(tempSegmentSize, _segmentCharacterHeight / 2 - 1);
                    pCollection[4] = new Point(0, _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[5] = new Point(0, tempSegmentSize * 2 + 1);
                    pCollection[6] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    this._segment5.Points = pCollection;

                    Canvas.SetLeft(this._segment5, MINIMUM_PADDING_X / 2);
                    // Lower bars start at the middle bar's top, 93 in the example. Their bodies
                    // therefore run from 103 to 192, clear of the upper bars, which end at 101.
                    Canvas.SetTop(this._segment5, MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight / 2 - tempSegmentSize);
                }

                // 
                // Segment 6
                // 
                if (this._segment6 != null)
                {
                    System.Windows.Media.PointCollection pCollection = this._segment6.Points;
                    pCollection[0] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    pCollection[1] = new Point((tempSegmentSize * 2), tempSegmentSize * 2 + 1);
                    pCollection[2] = new Point((tempSegmentSize * 2), _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[3] = new Point(tempSegmentSize, _segmentCharacterHeight / 2 - 1);
                    pCollection[4] = new Point(0, _segmentCharacterHeight / 2 - 1 - tempSegmentSize);
                    pCollection[5] = new Point(0, tempSegmentSize * 2 + 1);
                    pCollection[6] = new Point(tempSegmentSize, tempSegmentSize + 1);
                    this._segment6.Points = pCollection;

                    Canvas.SetLeft(this._segment6, MINIMUM_PADDING_X / 2 + _segmentCharacterWidth - tempSegmentSize * 2);
                    // Lower right bar: left offset as for the upper right bar, top as for the
                    // middle bar, giving 77 and 93 in the example.
                    Canvas.SetTop(this._segment6, MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight / 2 - tempSegmentSize);
                }
            }
        }

        /// <summary>
        /// Maps DisplayCharacter to flags in the order top, middle, bottom, upper left, upper
        /// right, lower left, lower right. Upper and lower case letters share a pattern, and some
        /// characters share one with others, such as 'B' and '8'. Example: '7' sets top, upper
        /// right and lower right.
        /// </summary>
        private void UpdateSegmentCharacter()
        {
            switch (this.DisplayCharacter)
            {
                // The default character: every bar off, so only the off fill shows.
                case ' ':
                    this._segmentFlags.Set(false, false, false, false, false, false, false);
                    break;
                case 'A':
                case 'a':
                    this._segmentFlags.Set(true, true, false, true, true, true, true);
                    break;
                case 'B':
                case 'b':
                    this._segmentFlags.Set(true, true, true, true, true, true, true);
                    break;
                case 'C':
                case 'c':
                    this._segmentFlags.Set(true, false, true, true, false, true, false);
                    break;
                case 'D':
                case 'd':
                    this._segmentFlags.Set(true, false, true, true, true, true, true);
                    break;
                case 'E':
                case 'e':
                    this._segmentFlags.Set(true, true, true, true, false, true, false);
                    break;
                case 'F':
                case 'f':
                    this._segmentFlags.Set(true, true, false, true, false, true, false);
                    break;
                case 'G':
                case 'g':
                    this._segmentFlags.Set(true, true, true, true, false, true, true);
                    break;
                case 'H':
                case 'h':
                    this._segmentFlags.Set(false, true, false, true, true, true, true);
                    break;
                case 'I':
                case 'i':
                    this._segmentFlags.Set(false, false, false, false, true, false, true);
                    break;
                case 'J':
                case 'j':
                    this._segmentFlags.Set(false, false, true, false, true, false, true);
                    break;
                case 'K':
                case 'k':
                    this._segmentFlags.Set(false, true, false, true, true, true, true);
                    break;
                case 'L':
                case 'l':
                    this._segmentFlags.Set(false, false, true, true, false, true, false);
                    break;
                case 'M':
                case 'm':
                    this._segmentFlags.Set(true, false, true, true, true, true, true);
                    break;
                case 'N':
                case 'n':
                    this._segmentFlags.Set(true, false, true, true, true, true, true);
                    break;
                case 'O':
                case 'o':
                    this._segmentFlags.Set(true, false, true, true, true, true, true);
                    break;
                case 'P':
                case 'p':
                    this._segmentFlags.Set(true, true, false, true, true, true, false);
                    break;
                case 'Q':
                case 'q':
                    this._segmentFlags.Set(true, false, true, true, true, true, true);
                    break;
                case 'R':
                case 'r':
                    this._segmentFlags.Set(true, true, false, true, true, true, true);
                    break;
                case 'S':
                case 's':
                    this._segmentFlags.Set(true, true, true, true, false, false, true);
                    break;
                case 'T':
                case 't':
                    this._segmentFlags.Set(true, false, false, false, true, false, true);
                    break;
                case 'U':
                case 'u':
                    this._segmentFlags.Set(false, false, true, true, true, true, true);
                    break;
                case 'V':
                case 'v':
                    this._segmentFlags.Set(false, false, true, true, true, true, true);
                    break;
                case 'W':
                case 'w':
                    this._segmentFlags.Set(false, false, true, true, true, true, true);
                    break;
                case 'X':
                case 'x':
                    this._segmentFlags.Set(false, true, false, true, true, true, true);
                    break;
                case 'Y':
                case 'y':
                    this._segmentFlags.Set(false, true, false, true, true, false, true);
                    break;
                case 'Z':
                case 'z':
                    this._segmentFlags.Set(true, true, true, false, true, true, false);
                    break;
                // Digits follow the same index order. For example, '0' lights every bar except the
                // middle one.
                case '0':
                    this._segmentFlags.Set(true, false, true, true, true, true, true);
                    break;
                case '1':
                    this._segmentFlags.Set(false, false, false, false, true, false, true);
                    break;
                case '2':
                    this._segmentFlags.Set(true, true, true, false, true, true, false);
                    break;
                case '3':
                    this._segmentFlags.Set(true, true, true, false, true, false, true);
                    break;
                case '4':
                    this._segmentFlags.Set(false, true, false, true, true, false, true);
                    break;
                case '5':
                    this._segmentFlags.Set(true, true, true, true, false, false, true);
                    break;
                case '6':
                    this._segmentFlags.Set(true, true, true, true, false, true, true);
                    break;
                case '7':
                    this._segmentFlags.Set(true, false, false, false, true, false, true);
                    break;
                case '8':
                    this._segmentFlags.Set(true, true, true, true, true, true, true);
                    break;
                case '9':
                    this._segmentFlags.Set(true, true, true, true, true, false, true);
                    break;
                // Any character not listed above, including punctuation, lights only the middle
                // bar and shows a dash.
                default:
                    this._segmentFlags.Set(false, true, false, false, false, false, false);
                    break;
            }
        }

        /// <summary>
        /// Recomputes the flags from DisplayCharacter, then gives each bar a stroke brush from
        /// SegmentStroke and a fill brush chosen by its flag. The color callbacks, the character
        /// callback and the constructor all end here.
        /// </summary>
        private void UpdateSegmentColors()
        {
            // Must come first: the fills below read _segmentFlags, which would otherwise still
            // hold the previous character's pattern.
            this.UpdateSegmentCharacter();

            // Each call creates new brush objects for every bar. The null checks skip any polygon
            // that has not been created.
            if (this._segment0 != null)
            {
                this._segment0.Stroke = new System.Windows.Media.SolidColorBrush(this.SegmentStroke);
                // Example: for 'A' every flag is on except the bottom bar's. Segment 2 therefore
                // gets SegmentFillOff, and the other six get SegmentFillOn.
                this._segment0.Fill = new System.Windows.Media.SolidColorBrush(this._segmentFlags.Segment0 ? this.SegmentFillOn : this.SegmentFillOff);
            }

            if (this._segment1 != null)
            {
                this._segment1.Stroke = new System.Windows.Media.SolidColorBrush(this.SegmentStroke);
                this._segment1.Fill = new System.Windows.Media.SolidColorBrush(this._segmentFlags.Segment1 ? this.SegmentFillOn : this.SegmentFillOff);
            }

            if (this._segment2 != null)
            {
                this._segment2.Stroke = new System.Windows.Media.SolidColorBrush(this.SegmentStroke);
                this._segment2.Fill = new System.Windows.Media.SolidColorBrush(this._segmentFlags.Segment2 ? this.SegmentFillOn : this.SegmentFillOff);
            }

            if (this._segment3 != null)
            {
                this._segment3.Stroke = new System.Windows.Media.SolidColorBrush(this.SegmentStroke);
                this._segment3.Fill = new System.Windows.Media.SolidColorBrush(this._segmentFlags.Segment3 ? this.SegmentFillOn : this.SegmentFillOff);
            }

            if (this._segment4 != null)
            {
                this._segment4.Stroke = new System.Windows.Media.SolidColorBrush(this.SegmentStroke);
                this._segment4.Fill = new System.Windows.Media.SolidColorBrush(this._segmentFlags.Segment4 ? this.SegmentFillOn : this.SegmentFillOff);
            }

            if (this._segment5 != null)
            {
                this._segment5.Stroke = new System.Windows.Media.SolidColorBrush(this.SegmentStroke);
                this._segment5.Fill = new System.Windows.Media.SolidColorBrush(this._segmentFlags.Segment5 ? this.SegmentFillOn : this.SegmentFillOff);
            }

            if (this._segment6 != null)
            {
                this._segment6.Stroke = new System.Windows.Media.SolidColorBrush(this.SegmentStroke);
                // The lower right bar, which is on for every digit except '2'.
                this._segment6.Fill = new System.Windows.Media.SolidColorBrush(this._segmentFlags.Segment6 ? this.SegmentFillOn : this.SegmentFillOff);
            }
        }
    }
}
