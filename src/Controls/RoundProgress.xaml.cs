namespace BurningStudioProgress.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for RoundProgress.xaml
    /// </summary>
    public partial class RoundProgress : UserControl {
        /// <summary>
        /// Fraction of the sweep from the start angle to the end angle, from 0 to 1.
        /// </summary>
        private Double progress;
        private Double startAngleDegree;
        private Double endAngleDegree;

        public RoundProgress() {
            InitializeComponent();

            // This fill is shown until Progress is first set.
            progress = 0.7;

            updateClippingRect();
        }

        public Double StartAngleDegree {
            get { return startAngleDegree; }
            set {
                startAngleDegree = value;
                updateClippingRect();
            }
        }

        public Double EndAngleDegree {
            get { return endAngleDegree; }
            set {
                endAngleDegree = value;
                updateClippingRect();
            }
        }

        public Double Progress {
            get { return progress; }
            set {
                progress = value;
                updateClippingRect();
            }
        }

        /// <summary>
        /// Counterclockwise rotation in a y-up frame. Callers negate Y because screen y grows
        /// downward.
        /// </summary>
        private Vector rotateVector(Vector v, double rotationRadians) {
            var sin = Math.Sin(rotationRadians);
            var cos = Math.Cos(rotationRadians);
            return new Vector(v.X * cos - v.Y * sin,
                              v.X * sin + v.Y * cos);
        }

        /// <summary>
        /// Callers pass half the control height as radius.
        /// </summary>
        private Point getStartPoint(Point midPoint, double radius) {
            var rotatedVector = rotateVector(new Vector(radius, 0), StartAngleDegree * Math.PI / 180.0);
            return new Point(midPoint.X + rotatedVector.X, midPoint.Y - rotatedVector.Y);
        }

        private Point getArcEndPoint(Point midPoint, double radius) {
            // The angle is interpolated linearly. Start 90, end -270 and progress 0.25 give 0
            // degrees, the 3 o'clock point.
            double angle = (startAngleDegree + (EndAngleDegree - startAngleDegree) * progress) * Math.PI / 180.0;
            Vector rotatedVector = rotateVector(new Vector(radius, 0), angle);
            return new Point(midPoint.X + rotatedVector.X, midPoint.Y - rotatedVector.Y);
        }

        /// <summary>
        /// Clips the image to a pie slice: from the centre, a line to the start point, then an arc
        /// to the end point. The size is fixed at 150 to match the XAML size instead of
        /// ActualWidth, so it is right before layout runs. A full sweep ends where it starts, and
        /// such an arc is not drawn, so it clips to the whole disc instead.
        /// </summary>
        private void updateClippingRect() {
            double width = 150.0;
            double height = 150.0;

            Point mid = new Point(width / 2, height / 2);
            Point startPoint = getStartPoint(mid, height / 2);
            double sweepDegree = Math.Abs(EndAngleDegree - startAngleDegree) * progress;

            var clippingRect = new System.Windows.Media.PathGeometry();
            var pathFigure = new PathFigure();
            pathFigure.StartPoint = mid;
            var lineSegment = new LineSegment(startPoint, true);
            var arcSegment = new ArcSegment(getArcEndPoint(mid, height / 2), new Size(width / 2, height / 2), 0,
                                            sweepDegree > 180.0, SweepDirection.Clockwise, true);
            pathFigure.Segments.Add(lineSegment);
            pathFigure.Segments.Add(arcSegment);
            clippingRect.Figures.Add(pathFigure);

            image.Clip = sweepDegree < 360.0 ? (Geometry)clippingRect : new EllipseGeometry(mid, width / 2, height / 2);
        }

        public ImageSource ProgressImage {
            get { return image.Source; }
            set { image.Source = value; }
        }
    }
}
